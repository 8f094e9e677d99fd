/*
 * Holds ad-related flags and an SDK info string as plain read/write properties; every flag starts
 * false and SDKInfo starts empty.
 */
using UnityEngine;

public class AdModel
{
    public bool IsLoad
    {
        get => m_IsLoad;
        set => m_IsLoad = value;
    }

    public bool IsRedEnvelope {
        get => m_IsRedEnvelope;
        set => m_IsRedEnvelope = value;
    }

    public bool IsChannel {
        get => m_IsChannel;
        set => m_IsChannel = value;
    }

    string m_SDKInfo = "";

    public string SDKInfo {
        get => m_SDKInfo;
        set => m_SDKInfo = value;
    }

    bool m_IsRedEnvelope;

    bool m_IsChannel;
    bool m_IsLoad;
}
