/*
 * Pairs an artifact's table row (DBC_Attribute_Artifact) with its server record
 * (Protocol.ArtifactData); both start null and are set separately through the two properties.
 */
using UnityEngine;


public class ClientArtifactData
{
    DBC_Attribute_Artifact _mClientSideData;
    Protocol.ArtifactData _mServerSideData;
    
    public ClientArtifactData()
    {
                
    }

    public DBC_Attribute_Artifact ArtifactAttribute
    {
        get { return _mClientSideData; }
        set { _mClientSideData = value;}
    }
    
    public Protocol.ArtifactData ArtifactData
    {
        get { return _mServerSideData; }
        set { _mServerSideData = value; }
    }   
}
