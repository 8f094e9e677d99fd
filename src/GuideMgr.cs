/*
 * Lazily creates a single GuideMgr on the first read of Instance and reuses it after that.
 */
using UnityEngine;

public class GuideMgr
{
    static GuideMgr mInstance;
    public static GuideMgr Instance
    {
        get
        {
            if (mInstance == null) mInstance = new GuideMgr();
            return mInstance;
        }
    }
}
