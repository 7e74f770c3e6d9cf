using System;
using System.Collections.Generic;

namespace StudioToolkitWrapper
{
public partial class AlarmWrapper : IDisposable
{
    private string m_watcherName;
    private List<AlarmItem> m_changedAlarms;
    private Dictionary<string, AlarmItem> m_currentAlarms;
    private bool m_isInitialized;
    private bool m_isReloaded;
    private uint m_timeOut;
    private uint m_queueSize;
    private unsafe void LoadAlarms()
    {
        CAlarmItem* itemStruct;
        int num2;
        AlarmItem item;

        int nAlarms = Module1.ALGetListAlarmSize();

        // The whole list is rebuilt, and when a key appears twice the later item wins.
        m_currentAlarms = new Dictionary<string, AlarmItem>();
        num2 = 0;
        if (0 < nAlarms)
        {
            do
            {
                itemStruct = Module1.ALGetAlarmItem(num2);
                // Stops at the first null item, or at the first item whose leading 16-bit field
                // and the lw result for offset 0x2ac are both zero. Later indices are not read, so
                // the list can hold fewer than nAlarms entries.
                if ((itemStruct == null) || ((*((ushort*)itemStruct) == 0) && (Module1.lw((sbyte*)((byte*)itemStruct + 0x2ac)) == 0)))
                {
                    break;
                }
                item = ConvertAlarmItem(itemStruct);

                m_currentAlarms[item.Key] = item;

                num2++;
            }
            while (num2 < nAlarms);
        }
        // This stays set until the first read of Reloaded, which clears it.
        m_isReloaded = true;
    }

    public AlarmWrapper(string watcherName, uint dwTimeOut, uint dwQueueSize)
    {
        m_isInitialized = false;
        m_isReloaded = false;
        m_watcherName = watcherName;
        m_timeOut = dwTimeOut;
        m_queueSize = dwQueueSize;
    }

    public Dictionary<string, AlarmItem> Alarms { get { return m_currentAlarms; } }

    public void Reset()
    {
        // The next CheckAlarms calls Init again.
        this.m_isInitialized = false;

    }
    public List<AlarmItem> ChangedAlarms 
    {
        get 
        {
            // The property hands the batch over once: reading it clears it, and an empty batch
            // comes back as null.
            if ((m_changedAlarms == null) || (m_changedAlarms.Count == 0))	
            {
                m_changedAlarms = null;
                return null;
            }
            else
            {
                List<AlarmItem> result = m_changedAlarms;
                m_changedAlarms = null;

                return result;
            }
        }
    }
    public bool Reloaded 
    {
        get
        {
            bool result = m_isReloaded;
            m_isReloaded = false;

            return result;
        }
    }
    public void CheckAlarms()
    {
        List<AlarmItem> items;

        if (!m_isInitialized)
        {
            this.Init();
        }
        // The dequeue only happens once the previous batch has been taken through ChangedAlarms.
        // If nobody reads that property, no new changes are applied. If Init did not succeed,
        // nothing happens.
        if (m_isInitialized && (m_changedAlarms == null))
        {
            items = DequeueAlarms();
            m_changedAlarms = items;
            if (items != null)
            {
                foreach (AlarmItem item in items)
                {
                    m_currentAlarms[item.Key] = item;
                    // The item was just stored, so an alarm that neither needs acknowledgement nor
                    // is active leaves the current list straight away.
                    if (!item.AckReq && !item.Active && m_currentAlarms.ContainsKey(item.Key))
                        m_currentAlarms.Remove(item.Key);
                }
            }
            // Keeps this object reachable until the native calls above have finished.
            System.GC.KeepAlive(this);
        }
    }
    protected virtual void Dispose(bool Disposing)
    {
        if (Disposing)
        {
            this.wm();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
} // end class StudioToolkitWrapper.AlarmWrapper
} // end namespace StudioToolkitWrapper

namespace StudioToolkitWrapper
{
public class DataSourceRequest 
{
    public List<string> Fields;
    public List<List<string>> Lines;
    public DataSourceParameters Parameters;
    public Dictionary<string, bool> HasMoreData;
    public DataSourceRequestResult Result;
    public int ShortTimeOut;
    public int LongTimeOut;
    public Object Context;
    public string ID;

    public DataSourceRequest()
    {
        ShortTimeOut = 1000;
        LongTimeOut = 10000;
        Result = DataSourceRequestResult.Executing;

        Parameters = new DataSourceParameters();
    }
}
} // end namespace StudioToolkitWrapper

namespace StudioToolkitWrapper
{
public class DataSourceWrapper
{
    private Dictionary<string, DataSourceRequest> m_pendingRequests;
    private Dictionary<string, DataSourceRequest> m_completedRequests;
    private DataSourceRequest m_currentRequest;

    private bool m_currentIsCancelled;

    private void CompleteRequest(DataSourceRequest req, DataSourceRequestResult result)
    {
        System.Threading.Monitor.Enter(this);
        // The result of a cancelled request is dropped. The flag is cleared so the next request
        // starts uncancelled.
        if (!m_currentIsCancelled)
        {
            req.Result = result;
            m_completedRequests.Add(req.ID, req);
        }
        m_currentIsCancelled = false;
        m_currentRequest = null;
        System.Threading.Monitor.Exit(this);
    }

    public DataSourceWrapper()
    {
        m_pendingRequests = new Dictionary<string, DataSourceRequest>();
        m_completedRequests = new Dictionary<string, DataSourceRequest>();
        m_currentRequest = null;
	    m_currentIsCancelled = false;
    }

    public void AddRequest(DataSourceRequest req)
    {
        System.Threading.Monitor.Enter(this);
        // Cancelling first means a new request replaces a pending one with the same ID, so Add
        // does not throw. A running one with that ID has its result discarded.
        CancelRequest(req.ID);
        m_pendingRequests.Add(req.ID, req);
        System.Threading.Monitor.Exit(this);
    }

    public void CancelRequest(string id)
    {
        System.Threading.Monitor.Enter(this);
        if (m_pendingRequests.ContainsKey(id))
        {
            m_pendingRequests.Remove(id);
        }
        if (m_currentRequest != null)
        {
            if (String.Compare(m_currentRequest.ID, id) == 0)
            {
                m_currentIsCancelled = true;
            }
        }
        System.Threading.Monitor.Exit(this);
    }

    public Dictionary<string, DataSourceRequest> GetCompletedRequests()
    {
        Dictionary<string, DataSourceRequest> result;

        System.Threading.Monitor.Enter(this);

        // The caller gets the old dictionary and a fresh one takes its place, so the result is
        // never null and is not shared.
        result = m_completedRequests;
        m_completedRequests = new Dictionary<string, DataSourceRequest>();

        System.Threading.Monitor.Exit(this);
        return result;
    }
}
} // end namespace StudioToolkitWrapper

namespace StudioToolkitWrapper
{
public class Helpers
{
    private int m_nSMAChangesCounter;

    private ValueType m_timeNextConnection;
    public Helpers()
    {
        // -1 means no baseline yet: the first check only records the counter and reports no
        // change.
        m_nSMAChangesCounter = -1;
        m_timeNextConnection= null;
    }
    private bool IsSMAChangesCounterChanged()
    {
        int nCurrent = (int)Module1.APGetSMAChangesCounter();
        if (m_nSMAChangesCounter == -1)
        {
            m_nSMAChangesCounter = nCurrent;
            return false;
        }
        else if (m_nSMAChangesCounter != nCurrent)
        {
            m_nSMAChangesCounter = nCurrent;
            return true;
        }
        else return false;
    }
} // end class StudioToolkitWrapper.Helpers
} // end namespace StudioToolkitWrapper

namespace StudioToolkitWrapper
{
public partial class RemoteAuthentication : IDisposable
{
    private unsafe void* m_secHandle;
    private unsafe CSecurityCallBack* m_callback;
    private unsafe CTagAccess* m_tagAccess;
    public bool Logoff()
    {
        SecurityReturnStatus status = Module1.qr();
        System.GC.KeepAlive(this);

        switch (status)
        {
            case SecurityReturnStatus.Success:
            // Not being logged on already counts as logged off.
            case SecurityReturnStatus.NotLoggedOn:
                return true;
            default:
                return false;
        }
    }
    public bool IsSecurityEnabled()
    {
        int res = Module1.qn();
        System.GC.KeepAlive(this);

        // Any nonzero value counts as enabled.
        return res != 0;
    }
    protected virtual void Dispose(bool Disposing)
    {
        if (Disposing)
        {
            this.wz();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
} // end class StudioToolkitWrapper.RemoteAuthentication
} // end namespace StudioToolkitWrapper
