/*
 * Couples a stage's table row (StageData) with its server packet (PacketStageData). Both start
 * null and callers fill them separately, so either may still be null when read.
 */
using UnityEngine;
using Protocol;

public class ClientStageData
{    
    DBC_Attribute_Stage mClientSideData;
    
    Protocol.StageData mServerSideData;
    
    public ClientStageData()
    {        
        mClientSideData    = null;
        mServerSideData    = null;
    }

    public DBC_Attribute_Stage StageData
    {
        get { return mClientSideData; }
        set { mClientSideData = value;}
    }
    
    public Protocol.StageData PacketStageData
    {
        get { return mServerSideData; }
        set { mServerSideData = value; }
    }
    
}
