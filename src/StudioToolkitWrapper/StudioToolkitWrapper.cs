using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace StudioToolkitWrapper
{
public partial class AlarmWrapper : IDisposable
{
    /// <summary>
    /// Name of the watcher; it is pinned and passed as a UTF-16 pointer to every watcher call
    /// (register, dequeue, unregister), so all of them must use the same string.
    /// </summary>
    private string m_watcherName;
    /// <summary>
    /// Batch taken by the last CheckAlarms; it is handed out once through ChangedAlarms, and while
    /// it is non-null CheckAlarms leaves further changes queued in the native watcher.
    /// </summary>
    private List<AlarmItem> m_changedAlarms;
    /// <summary>
    /// Live alarm table keyed by AlarmItem.Key. LoadAlarms replaces the whole instance, so a caller
    /// holding the Alarms dictionary keeps the old table after a reload.
    /// </summary>
    private Dictionary<string, AlarmItem> m_currentAlarms;
    private bool m_isInitialized;
    /// <summary>
    /// Set by LoadAlarms and cleared by reading Reloaded, so each full reload is reported exactly
    /// once.
    /// </summary>
    private bool m_isReloaded;
    /// <summary>
    /// Timeout and queue size are stored here and passed to ALWatcherRegister on every Init
    /// attempt, including the attempts after Reset.
    /// </summary>
    private uint m_timeOut;
    private uint m_queueSize;
    private unsafe void LoadAlarms()
    {
        CAlarmItem* itemStruct;
        int index;
        AlarmItem item;

        int nAlarms = Module1.ALGetListAlarmSize();

        // A fresh dictionary is built each time. When two indices share a key, the later one
        // overwrites the earlier.
        m_currentAlarms = new Dictionary<string, AlarmItem>();
        index = 0;
        // When the native size is zero or negative, the table stays empty but m_isReloaded is
        // still set.
        if (0 < nAlarms)
        {
            do
            {
                itemStruct = Module1.ALGetAlarmItem(index);
                // Stops at the first null item, or at the first item whose leading 16-bit field
                // and the key length at offset 0x2ac are both zero. Later indices are not read, so
                // the list can hold fewer than nAlarms entries.
                if ((itemStruct == null) || ((*((ushort*)itemStruct) == 0) && (Module1.StrLen((sbyte*)((byte*)itemStruct + 0x2ac)) == 0)))
                {
                    break;
                }
                item = ConvertAlarmItem(itemStruct);

                m_currentAlarms[item.Key] = item;

                index++;
            }
            while (index < nAlarms);
        }
        m_isReloaded = true;
    }

    /// <summary>
    /// Registers the watcher; only once that succeeds is the list loaded and the wrapper
    /// initialized.
    /// </summary>
    private unsafe void Init()
    {
        fixed (char* name = m_watcherName)
        {
            // A nonzero return means the watcher registered. On zero, m_isInitialized stays false,
            // so the next CheckAlarms calls Init again.
            if (Module1.ALWatcherRegister(name, m_timeOut, m_queueSize) != 0)
            {
                LoadAlarms();
                m_isInitialized = true;
            }
        }
    }

    /// <summary>
    /// Takes every change queued for the watcher, oldest first; null when none is queued.
    /// </summary>
    private unsafe List<AlarmItem> DequeueAlarms()
    {
        List<AlarmItem> items = null;
        // One stack buffer is reused for every dequeued item. This works because ConvertAlarmItem
        // copies the key into a new managed string before the next dequeue overwrites it.
        CAlarmItem itemStruct;

        fixed (char* name = m_watcherName)
        {
            // Drains the queue until the native call returns zero, so a single call can return
            // many changes.
            while (Module1.ALWatcherDequeueAlarm(name, &itemStruct) != 0)
            {
                if (items == null)
                    items = new List<AlarmItem>();
                items.Add(ConvertAlarmItem(&itemStruct));
            }
        }
        return items;
    }

    /// <summary>
    /// Reads the type at +0, the flags at +2 (bit 0 active, bit 1 acknowledgement required) and
    /// the ANSI key at +0x2ac.
    /// </summary>
    private unsafe AlarmItem ConvertAlarmItem(CAlarmItem* itemStruct)
    {
        AlarmItem item = new AlarmItem();
        ushort flags = *((ushort*)((byte*)itemStruct + 2));

        item.Key = new string((sbyte*)((byte*)itemStruct + 0x2ac));
        item.Type = (AlarmType)(*((ushort*)itemStruct));
        item.Active = (flags & 1) != 0;
        item.AckReq = (flags & 2) != 0;
        // Worked example: flags 3 (active, acknowledgement required) gives On; flags 1 gives Ack;
        // flags 0 or 2 give Off.
        if (!item.Active)
            item.State = AlarmState.Off;
        else if (item.AckReq)
            item.State = AlarmState.On;
        else
            item.State = AlarmState.Ack;
        return item;
    }

    private unsafe void UnregisterWatcher()
    {
        fixed (char* name = m_watcherName)
        {
            Module1.ALWatcherUnregister(name);
        }
    }

    /// <summary>
    /// No native call happens here. Registration waits for the first CheckAlarms, so Alarms is null
    /// until then.
    /// </summary>
    public AlarmWrapper(string watcherName, uint dwTimeOut, uint dwQueueSize)
    {
        m_isInitialized = false;
        m_isReloaded = false;
        m_watcherName = watcherName;
        m_timeOut = dwTimeOut;
        m_queueSize = dwQueueSize;
    }

    public Dictionary<string, AlarmItem> Alarms { get { return m_currentAlarms; } }

    /// <summary>
    /// Clearing the flag makes the next CheckAlarms call Init again, which registers the watcher
    /// and reloads the full table (Reloaded becomes true). The watcher is not unregistered here.
    /// </summary>
    public void Reset()
    {
        this.m_isInitialized = false;

    }
    /// <summary>
    /// Read-once hand-off. Reading it clears m_changedAlarms so the next CheckAlarms can dequeue
    /// again.
    /// </summary>
    public List<AlarmItem> ChangedAlarms 
    {
        get 
        {
            // An empty batch is reported as null, the same as no batch.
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
            // Read-and-clear: two reads in a row after one reload return true, then false.
            bool result = m_isReloaded;
            m_isReloaded = false;

            return result;
        }
    }
    /// <summary>
    /// Polling entry point. It initializes lazily, then moves any queued changes into both the
    /// change batch and the live table.
    /// </summary>
    public void CheckAlarms()
    {
        List<AlarmItem> items;

        if (!m_isInitialized)
        {
            this.Init();
        }
        // If the previous batch has not been read through ChangedAlarms, nothing is dequeued.
        // Those changes wait in the native queue and arrive in a later batch.
        if (m_isInitialized && (m_changedAlarms == null))
        {
            items = DequeueAlarms();
            m_changedAlarms = items;
            if (items != null)
            {
                foreach (AlarmItem item in items)
                {
                    // Each change is first upserted, then dropped when it is neither active nor
                    // awaiting acknowledgement. For example, flags 0 removes the key, while flags
                    // 2 keeps it with State Off. The ContainsKey test is true here because the key
                    // was just assigned.
                    m_currentAlarms[item.Key] = item;
                    if (!item.AckReq && !item.Active && m_currentAlarms.ContainsKey(item.Key))
                        m_currentAlarms.Remove(item.Key);
                }
            }
            // Keeps this instance reachable until the native watcher calls above have finished.
            System.GC.KeepAlive(this);
        }
    }
    protected virtual void Dispose(bool Disposing)
    {
        if (Disposing)
        {
            // The watcher is unregistered only on an explicit Dispose; Dispose(false) does
            // nothing.
            this.UnregisterWatcher();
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
    /// <summary>
    /// Column names to return. ProcessRequests fills Lines with one list per row, holding the
    /// values in this order.
    /// </summary>
    public List<string> Fields;
    public List<List<string>> Lines;
    public DataSourceParameters Parameters;
    public Dictionary<string, bool> HasMoreData;
    /// <summary>
    /// Starts as Executing and is overwritten by CompleteRequest. A cancelled request keeps
    /// Executing.
    /// </summary>
    public DataSourceRequestResult Result;
    public int ShortTimeOut;
    public int LongTimeOut;
    public Object Context;
    /// <summary>
    /// Key in both the pending and the completed dictionaries of DataSourceWrapper. Adding the same
    /// ID again replaces the pending request with that ID.
    /// </summary>
    public string ID;

    public DataSourceRequest()
    {
        ShortTimeOut = 1000;
        LongTimeOut = 10000;
        // Lines stays null unless the run reaches the row loop, so callers should check Result
        // before reading Lines.
        Result = DataSourceRequestResult.Executing;

        Parameters = new DataSourceParameters();
    }
}
} // end namespace StudioToolkitWrapper

namespace StudioToolkitWrapper
{
/// <summary>
/// Queue of data-source requests. The Monitor on this instance guards both dictionaries,
/// m_currentRequest and the cancel flag, while the native query in ProcessRequests runs outside the
/// lock.
/// </summary>
public class DataSourceWrapper
{
    private Dictionary<string, DataSourceRequest> m_pendingRequests;
    private Dictionary<string, DataSourceRequest> m_completedRequests;
    /// <summary>
    /// The request ProcessRequests is running, set under the lock, so CancelRequest can flag it
    /// while native work is in progress.
    /// </summary>
    private DataSourceRequest m_currentRequest;

    private bool m_currentIsCancelled;

    private void CompleteRequest(DataSourceRequest req, DataSourceRequestResult result)
    {
        System.Threading.Monitor.Enter(this);
        // The result of a cancelled request is dropped. The flag is cleared so the next request
        // starts uncancelled, and the lock is released even when Add throws on an uncollected ID.
        try
        {
            if (!m_currentIsCancelled)
            {
                req.Result = result;
                m_completedRequests.Add(req.ID, req);
            }
        }
        finally
        {
            m_currentIsCancelled = false;
            m_currentRequest = null;
            System.Threading.Monitor.Exit(this);
        }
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
        // Monitor is reentrant, so this nested call works. It removes any pending request with the
        // same ID (otherwise Add would throw) and marks a running one with that ID as cancelled.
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
                // The running request cannot be stopped mid-query. This flag only makes
                // CompleteRequest discard its result.
                m_currentIsCancelled = true;
            }
        }
        System.Threading.Monitor.Exit(this);
    }

    /// <summary>
    /// Runs the pending requests one at a time, as TrendWrapper does: the header row names the
    /// columns, and each row's values come back in Fields order.
    /// </summary>
    public unsafe void ProcessRequests()
    {
        // One 1024-char buffer is shared by every value read. Each string is built up to the first
        // null character.
        char* buffer = stackalloc char[1024];

        while (true)
        {
            DataSourceRequest req = null;
            System.Threading.Monitor.Enter(this);
            // Takes whichever request the dictionary enumerates first; there is no ordering by ID
            // or by submission.
            foreach (DataSourceRequest pending in m_pendingRequests.Values)
            {
                req = pending;
                break;
            }
            if (req != null)
            {
                m_pendingRequests.Remove(req.ID);
                m_currentRequest = req;
            }
            System.Threading.Monitor.Exit(this);
            // Returns only when the queue is empty, so requests added during processing are
            // handled in the same call.
            if (req == null)
                return;

            DataSourceRequestResult result;
            int nColumns = 0;
            if (req.Fields == null || req.Fields.Count == 0)
                result = DataSourceRequestResult.InvalidNumberOfFields;
            else if (String.IsNullOrEmpty(req.Parameters.DataSource))
                result = DataSourceRequestResult.InvalidRequest;
            else
            {
                // A null Condition pins as a null pointer.
                fixed (char* name = req.Parameters.DataSource)
                fixed (char* condition = req.Parameters.Condition)
                {
                    nColumns = Module1.DBRequestFromDataSource((int)req.Parameters.ConditionType, name, condition);
                }
                // A query that yields zero columns counts as a failed server call.
                result = (nColumns == 0) ? DataSourceRequestResult.ServerCallFailed : DataSourceRequestResult.Ok;
            }
            if (result == DataSourceRequestResult.Ok)
            {
                // The cursor starts on the header row.
                List<string> columns = new List<string>();
                for (int i = 0; i < nColumns; i++)
                {
                    Module1.DBGetValueFromDataSource(i, buffer, 1024);
                    columns.Add(new string(buffer));
                }
                List<int> indices = new List<int>();
                foreach (string field in req.Fields)
                {
                    // Maps each field to its column position. With columns [A,B,C], Fields [C,A]
                    // gives indices [2,0], while Fields [D] gives -1 and NoColMatch.
                    indices.Add(columns.IndexOf(field));
                    if (indices[indices.Count - 1] < 0)
                        result = DataSourceRequestResult.NoColMatch;
                }
                if (result == DataSourceRequestResult.Ok)
                {
                    req.Lines = new List<List<string>>();
                    while (Module1.DBMoveNextFromDataSource() != 0)
                    {
                        List<string> line = new List<string>();
                        foreach (int index in indices)
                        {
                            Module1.DBGetValueFromDataSource(index, buffer, 1024);
                            line.Add(new string(buffer));
                        }
                        req.Lines.Add(line);
                    }
                    // A query with columns but no rows reports NoData, with Lines left as an empty
                    // list.
                    if (req.Lines.Count == 0)
                        result = DataSourceRequestResult.NoData;
                }
            }
            CompleteRequest(req, result);
        }
    }

    public Dictionary<string, DataSourceRequest> GetCompletedRequests()
    {
        Dictionary<string, DataSourceRequest> result;

        System.Threading.Monitor.Enter(this);

        // The dictionary is swapped under the lock. The caller owns the returned one, which is
        // never null, and new completions go into the fresh dictionary.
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
    /// <summary>
    /// -1 means no baseline has been read yet.
    /// </summary>
    private int m_nSMAChangesCounter;

    private ValueType m_timeNextConnection;
    public Helpers()
    {
        m_nSMAChangesCounter = -1;
        m_timeNextConnection= null;
    }
    public bool IsSMAChangesCounterChanged()
    {
        // Worked example: the first call reads 5, stores it and returns false. A later read of 5
        // returns false, and a read of 6 returns true and stores 6.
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
    /// <summary>
    /// Handle returned by SecurityInitialize; it is required by SecurityClose.
    /// </summary>
    private unsafe void* m_secHandle;
    private unsafe CSecurityCallBack* m_callback;
    private unsafe CTagAccess* m_tagAccess;

    /// <summary>
    /// The callback and tag-access objects live in unmanaged memory, handed to the security
    /// module, until CloseSecurity frees them.
    /// </summary>
    public unsafe RemoteAuthentication()
    {
        m_callback = (CSecurityCallBack*)Marshal.AllocHGlobal(sizeof(CSecurityCallBack)).ToPointer();
        m_tagAccess = (CTagAccess*)Marshal.AllocHGlobal(sizeof(CTagAccess)).ToPointer();
        // The two unmanaged blocks are handed to the security module, so they must outlive the
        // handle.
        m_secHandle = Module1.SecurityInitialize((UniSoftInterfaces.ITagAccess*)m_tagAccess, (SecurityManagement.ICallBack*)m_callback, null, 0);
    }

    private unsafe void CloseSecurity()
    {
        // The handle is closed before the blocks it was given are freed, so the module stops using
        // them first. The pointers are then nulled.
        Module1.SecurityClose(m_secHandle);
        Marshal.FreeHGlobal(new IntPtr(m_callback));
        Marshal.FreeHGlobal(new IntPtr(m_tagAccess));
        m_secHandle = null;
        m_callback = null;
        m_tagAccess = null;
    }

    public bool Logoff()
    {
        SecurityReturnStatus status = Module1.SecurityLogoff();
        System.GC.KeepAlive(this);

        switch (status)
        {
            case SecurityReturnStatus.Success:
            // NotLoggedOn counts as success, so calling Logoff twice still returns true.
            case SecurityReturnStatus.NotLoggedOn:
                return true;
            default:
                return false;
        }
    }
    public bool IsSecurityEnabled()
    {
        int res = Module1.SecurityIsEnabled();
        System.GC.KeepAlive(this);

        // Any nonzero native result means security is enabled.
        return res != 0;
    }
    protected virtual void Dispose(bool Disposing)
    {
        if (Disposing)
        {
            // Security is closed only on an explicit Dispose; Dispose(false) leaves the handle and
            // memory in place.
            this.CloseSecurity();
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
