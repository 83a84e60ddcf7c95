/*
 * Holds one character as its table row and its server packet, plus a slot index and a ChildParsed
 * flag. The class only stores these values; callers fill and read them.
 */
using UnityEngine;


public class ClientCharacterData
{
    int _mSlotIndex;
    
    DBC_Attribute_Char _mClientSideData;
    Protocol.CharacterData _mServerSideData;
    
    bool _mChildParsed;
    
    public ClientCharacterData()
    {        
        _mSlotIndex = 0;
        
        // ChildParsed starts false and nothing here changes it, so callers must set it once they
        // have processed the character.
        _mChildParsed       = false;
        _mClientSideData    = null;
        _mServerSideData    = null;
    }

    public int SlotIndex
    {
        get { return _mSlotIndex; }
        set { _mSlotIndex = value;}
    }
    
    public DBC_Attribute_Char CharacterData
    {
        get { return _mClientSideData; }
        set { _mClientSideData = value;}
    }
    
    public Protocol.CharacterData PacketCharacterData
    {
        get { return _mServerSideData; }
        set { _mServerSideData = value; }
    }   
    
    public bool ChildParsed
    {
        get { return _mChildParsed; }
        set { _mChildParsed = value; }
    }
}
