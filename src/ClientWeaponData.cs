/*
 * Holds one weapon as its table row and its server detail, plus a data index and a ChildParsed
 * flag for callers; WeaponClass is read straight from the table row.
 */
using UnityEngine;

public class ClientWeaponData
{
    int  _mDataIndex;

    bool                            _mChildParsed;
    DBC_Attribute_Weapon            _mClientSideData;
    Protocol.WeaponDetail           _mServerSideData;

    public ClientWeaponData()
    {
        _mClientSideData    = null;
        _mServerSideData    = null;
        _mChildParsed       = false;
    }

    public int DataIndex
    {
        get { return _mDataIndex; }
        set { _mDataIndex = value;}
    }
    
    public bool ChildParsed
    {
        get { return _mChildParsed; }
        set { _mChildParsed = value; }
    }
    
    public DBC_Attribute_Weapon ClientSideData
    {
        get { return _mClientSideData; }
        set { _mClientSideData = value; }
    }
    
    /// <summary>
    /// The class that can use this weapon, read from the table row.
    /// </summary>
    public int WeaponClass
    {
        // Throws NullReferenceException while ClientSideData still holds the null set by the
        // constructor, so assign the table row before reading this.
        get { return _mClientSideData.UsageClass; }
    }

    public Protocol.WeaponDetail ServerSideData
    {
        get { return _mServerSideData; }
        set { _mServerSideData = value; }
    }
        
}
