namespace StudioToolkitWrapper
{
    public enum AlarmState { On, Ack, Off };

    /// <summary>
    /// Only HiHi to LoLo are single bits; 22, 50 and 100 overlap them.
    /// </summary>
    public enum AlarmType { None = 0, HiHi = (1 << 0), Hi = (1 << 1), 
                            Lo = (1 << 2), LoLo = (1 << 3), 
                            ChangeRate = 22, 
                            DevP = 50, DevM = 100 };

    /// <summary>
    /// State is On when active and unacknowledged, Ack when active and acknowledged, Off when
    /// inactive.
    /// </summary>
    public class AlarmItem
    {
        public string Key;
        public AlarmType Type;
        public AlarmState State;
        public bool AckReq;
        public bool Active;
    }

}
