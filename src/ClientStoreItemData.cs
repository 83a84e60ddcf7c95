/*
 * Pairs a store table row (StoreData) with an integer index; the constructor sets nothing, so
 * StoreData stays null until assigned.
 */
using UnityEngine;

public class ClientStoreItemData
{    
    int         mDataIndex;
    DBC_Store_List mClientStore;

    public ClientStoreItemData()
    {
    }

    public int DataIndex
    {
        get { return mDataIndex; }
        set { mDataIndex = value;}
    }

    public DBC_Store_List StoreData
    {
        get{ return mClientStore; }
        set{ mClientStore = value;}
    }
}
