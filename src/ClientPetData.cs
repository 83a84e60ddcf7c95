/*
 * Holds one pet as its table row (Data) and its server packet (PacketPetData), both null until
 * set, with a warehouse slot index that starts at 0 and a ParsePetBranch flag that starts false.
 */
using UnityEngine;

public class ClientPetData
{
    bool mChildParsed = false;
    
    int SlotIndex = 0;
    DBC_Attribute_Pet PetData;
    Protocol.PetData ServerPetData;
    
    public ClientPetData()
    {        
        PetData = null;
        ServerPetData = null;
    }

    public int WarehouseSlotIndex
    {
        get { return SlotIndex; }
        set { SlotIndex = value;}
    }

    public DBC_Attribute_Pet Data
    {
        get { return PetData; }
        set { PetData = value;}
    }
    
    public Protocol.PetData PacketPetData
    {
        get { return ServerPetData; }
        set { ServerPetData = value; }
    }
    
    public bool ParsePetBranch
    {
        get { return mChildParsed; }
        set { mChildParsed = value; }
    }
}
