/*
 * Holds one artifact inventory page: an index starting at 0 and a list of ints, which the
 * constructor creates empty so it starts non-null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArtifactInvenPageInfo 
{
    public ArtifactInvenPageInfo()
    {
        Items = new List<int>();
    }

    private int index = 0;
    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    private List<int> items;
    public List<int> Items
    {
        get { return items; }
        set { items = value; }
    }
};
