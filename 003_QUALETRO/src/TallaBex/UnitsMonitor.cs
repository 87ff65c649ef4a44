using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Nito.AsyncEx;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using TallaBex.Internal;

namespace TallaBex
{
  /// <summary>
  /// Finds the units that answer at the monitored addresses, by a scan repeated every ScanInterval,
  /// and keeps a snapshot of each: its presence, how it answers and its latest context. Every
  /// registered progress hears of each change.
  /// </summary>
  public sealed class UnitsMonitor : IDisposable
  {
    #region Private Fields
    private static readonly ILogger Log = LoggerManager.GetLogger(typeof(UnitsMonitor));
    private static readonly object containerSyncLock = new object();

    /// <summary>
    /// The unit types asked for at each address. Only these have a presence contact client.
    /// </summary>
    private static readonly List<string> MonitoredUnitTypeUrns = new List<string> { UnitURN.QUALETRO, UnitURN.MonarchEdge };
    private static readonly TimeSpan ScanInterval = TimeSpan.FromSeconds(10);
    private static readonly TimeSpan UnitContactMaxWait = TimeSpan.FromSeconds(3);
    private const int MaxConcurrentContactAttempts = 32;

    private readonly object syncLock = new object();
    private readonly Dictionary<string, EditableUnitSnapshot> editableUnitsMap = new Dictionary<string, EditableUnitSnapshot>();
    private readonly List<IProgress<UnitProgressSnapshot>> progresses = new List<IProgress<UnitProgressSnapshot>>();
    private readonly AsyncProducerConsumerQueue<MonitoringProgressInfo> monitoringProgressQueue = new AsyncProducerConsumerQueue<MonitoringProgressInfo>();
    private readonly CancellationTokenSource disposeCTS = new CancellationTokenSource();
    private ContextAndPresenceMonitor contextAndPresenceMonitor;
    private List<Uri> scannedAddresses;
    #endregion

    #region Public Properties
    /// <summary>
    /// A snapshot of every unit found so far, present or not.
    /// </summary>
    public IEnumerable<UnitSnapshot> Units
    {
      get
      {
        lock (syncLock)
        {
          return editableUnitsMap.Values.Select(unit => unit.AsUnitSnapshot()).ToList();
        }
      }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Starts monitoring the units at these addresses. The first start of the process fills the
    /// IoC container of the library.
    /// </summary>
    public void Start(IEnumerable<Uri> addresses)
    {
      scannedAddresses = addresses.ToList();

      lock (containerSyncLock)
      {
        if (IoCContainer.Instance == null)
        {
          ContainerBuilder builder = new ContainerBuilder();
          builder.RegisterModule<TallaBexModule>();
          IoCContainer.Initialize(builder.Build());
        }
      }

      lock (syncLock)
      {
        if (contextAndPresenceMonitor != null)
        {
          throw new InvalidOperationException("The units monitor is already started.");
        }

        contextAndPresenceMonitor = new ContextAndPresenceMonitor();
      }

      contextAndPresenceMonitor.Initialize(monitoringProgressQueue);

      Task.Run(() => HandleMonitoringProgressAsync(disposeCTS.Token));
      Task.Run(() => ScanAsync(disposeCTS.Token));
    }

    /// <summary>
    /// The scans from the next one on are of these addresses; the units found so far stay known.
    /// </summary>
    public void ChangeAddresses(IEnumerable<Uri> addresses)
    {
      scannedAddresses = addresses.ToList();
    }

    /// <summary>
    /// The progress gets a snapshot of every known unit now, then one for each change.
    /// </summary>
    public void RegisterProgress(IProgress<UnitProgressSnapshot> progress)
    {
      List<UnitSnapshot> snapshots;

      lock (syncLock)
      {
        progresses.Add(progress);
        snapshots = editableUnitsMap.Values.Select(unit => unit.AsUnitSnapshot()).ToList();
      }

      foreach (UnitSnapshot snapshot in snapshots)
      {
        progress.Report(new UnitProgressSnapshot(snapshot, UnitSnapshotProgressType.SnapshotDelivered));
      }
    }

    public void Dispose()
    {
      if (disposeCTS.IsCancellationRequested == false)
      {
        disposeCTS.Cancel();
        contextAndPresenceMonitor?.Dispose();
        monitoringProgressQueue.CompleteAdding();
      }
    }
    #endregion

    #region Internal Methods
    /// <summary>
    /// Takes the context a unit returned after applying a change. Returns null when the unit is
    /// not one this monitor knows.
    /// </summary>
    internal Task<EditableUnitSnapshot> NotifySettingsAppliedAsync(string uuid, Uri uri, object context)
    {
      EditableUnitSnapshot snapshot;

      lock (syncLock)
      {
        editableUnitsMap.TryGetValue(uuid, out snapshot);
      }

      if (snapshot != null)
      {
        bool usersChanged;

        lock (snapshot.SyncLock)
        {
          snapshot.Uri = uri;
          usersChanged = ApplyContext(snapshot, context);
        }

        Report(snapshot, UnitSnapshotProgressType.ResponsivenessAndContext);

        if (usersChanged)
        {
          Report(snapshot, UnitSnapshotProgressType.Users);
        }
      }

      return Task.FromResult(snapshot);
    }
    #endregion

    #region Private Methods
    private async Task ScanAsync(CancellationToken cancelToken)
    {
      try
      {
        while (true)
        {
          DiscoveryProgress discoveryProgress = new DiscoveryProgress();

          try
          {
            await AddressRangeScanner.ScanAsync(MonitoredUnitTypeUrns, scannedAddresses, cancelToken, UnitContactMaxWait, MaxConcurrentContactAttempts, discoveryProgress, null).ConfigureAwait(false);
          }
          catch (Exception e) when ((e is OperationCanceledException) == false)
          {
            Log.Error(e, nameof(ScanAsync));
          }

          foreach (UnitDiscoveryEntry entry in discoveryProgress.Entries)
          {
            EditableUnitSnapshot snapshot;
            bool isNew;

            lock (syncLock)
            {
              isNew = editableUnitsMap.TryGetValue(entry.Uuid, out snapshot) == false;
              if (isNew)
              {
                snapshot = new EditableUnitSnapshot(entry.UnitTypeUrn, entry.Uuid, false, entry.Uri, 0, UnitResponsiveness.Unknown, null, UnitCapabilities.Unknown, null, null, string.Empty, string.Empty);
                editableUnitsMap.Add(entry.Uuid, snapshot);
              }
            }

            await contextAndPresenceMonitor.AddUnitAsync(entry.Uuid, entry.Uri, entry.UnitTypeUrn).ConfigureAwait(false);
            Report(snapshot, UnitSnapshotProgressType.RefreshComplete);
          }

          await Task.Delay(ScanInterval, cancelToken).ConfigureAwait(false);
        }
      }
      catch (OperationCanceledException)
      {
      }
    }

    /// <summary>
    /// Applies the presence and context reports of the context and presence monitor to the
    /// snapshots.
    /// </summary>
    private async Task HandleMonitoringProgressAsync(CancellationToken cancelToken)
    {
      try
      {
        while (true)
        {
          MonitoringProgressInfo info = await monitoringProgressQueue.DequeueAsync(cancelToken).ConfigureAwait(false);
          EditableUnitSnapshot snapshot;

          lock (syncLock)
          {
            editableUnitsMap.TryGetValue(info.Uuid, out snapshot);
          }

          if (snapshot == null)
          {
            continue;
          }

          UnitSnapshotProgressType progressType;
          bool usersChanged = false;

          lock (snapshot.SyncLock)
          {
            if (info.Uri != null)
            {
              snapshot.Uri = info.Uri;
            }

            if (info.IsPresentOnNetwork.HasValue)
            {
              snapshot.IsPresent = info.IsPresentOnNetwork.Value;
              progressType = UnitSnapshotProgressType.Presence;
            }
            else
            {
              snapshot.Responsiveness = info.Responsiveness ?? snapshot.Responsiveness;
              usersChanged = ApplyContext(snapshot, info.Context);
              progressType = UnitSnapshotProgressType.ResponsivenessAndContext;
            }
          }

          if (snapshot.DefaultSettings == null && info.Context != null && snapshot.Urn != UnitURN.Maevex1)
          {
            await RetrieveDefaultSettingsAsync(snapshot, cancelToken).ConfigureAwait(false);
          }

          Report(snapshot, progressType);

          if (usersChanged)
          {
            Report(snapshot, UnitSnapshotProgressType.Users);
          }
        }
      }
      catch (Exception e) when (e is OperationCanceledException || e is InvalidOperationException)
      {
        // The monitor was disposed.
      }
    }

    private async Task RetrieveDefaultSettingsAsync(EditableUnitSnapshot snapshot, CancellationToken cancelToken)
    {
      try
      {
        using (ILifetimeScope scope = IoCContainer.Instance.BeginLifetimeScope())
        {
          IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", snapshot.Urn), new NamedParameter("uri", snapshot.Uri));
          Settings defaultSettings = await client.GetAsync(new GetDefaultSettingsRequest(), cancelToken).ConfigureAwait(false);
          defaultSettings?.Pipeline?.UnfreezeFromSerialization();

          lock (snapshot.SyncLock)
          {
            snapshot.DefaultSettings = defaultSettings;
          }
        }
      }
      catch (Exception e) when ((e is OperationCanceledException) == false)
      {
        Log.WarnFormat("{0}{1}[Monitoring]{1}{2}{1}Default settings not retrieved: {3}", Log.GetCallSite(nameof(RetrieveDefaultSettingsAsync)), Log.Separator, snapshot.Uuid, e.Message);
      }
    }

    /// <summary>
    /// A unit sends only the context sections that changed since the marks of the request, so the
    /// sections it left out are kept from the snapshot's context. Returns true when the user
    /// accounts of the unit changed. The caller holds the snapshot's lock.
    /// </summary>
    private static bool ApplyContext(EditableUnitSnapshot snapshot, object context)
    {
      Context newContext = context as Context;
      Context currentContext = snapshot.Context as Context;

      if (newContext == null)
      {
        return false;
      }

      bool usersChanged = false;

      if (currentContext != null && currentContext.GetType() == newContext.GetType())
      {
        usersChanged = currentContext.General?.UserAccountMark != newContext.General?.UserAccountMark;
        newContext.Info = newContext.Info ?? currentContext.Info;
        newContext.Settings = newContext.Settings ?? currentContext.Settings;
        newContext.DynamicSettings = newContext.DynamicSettings ?? currentContext.DynamicSettings;
        newContext.Statistics = newContext.Statistics ?? currentContext.Statistics;
        newContext.Log = newContext.Log ?? currentContext.Log;
      }

      snapshot.Context = newContext;

      if (newContext.Info != null)
      {
        snapshot.SubSystemID = newContext.Info.SubsystemID;
      }

      if (newContext.Settings != null)
      {
        snapshot.LastKnownFriendlyName = newContext.Settings.FriendlyName;
      }

      return usersChanged;
    }

    private void Report(EditableUnitSnapshot snapshot, UnitSnapshotProgressType progressType)
    {
      UnitProgressSnapshot progressSnapshot = new UnitProgressSnapshot(snapshot.AsUnitSnapshot(), progressType);
      List<IProgress<UnitProgressSnapshot>> progressesToReport;

      lock (syncLock)
      {
        progressesToReport = progresses.ToList();
      }

      foreach (IProgress<UnitProgressSnapshot> progress in progressesToReport)
      {
        try
        {
          progress.Report(progressSnapshot);
        }
        catch (Exception e)
        {
          Log.Error(e, nameof(Report));
        }
      }
    }
    #endregion

    #region DiscoveryProgress Class
    /// <summary>
    /// Collects the units a scan finds, as the scan reports them.
    /// </summary>
    private sealed class DiscoveryProgress : IProgress<UnitDiscoveryEntry>
    {
      private readonly object entriesSyncLock = new object();
      private readonly List<UnitDiscoveryEntry> entries = new List<UnitDiscoveryEntry>();

      public List<UnitDiscoveryEntry> Entries
      {
        get
        {
          lock (entriesSyncLock)
          {
            return entries.ToList();
          }
        }
      }

      public void Report(UnitDiscoveryEntry value)
      {
        lock (entriesSyncLock)
        {
          entries.Add(value);
        }
      }
    }
    #endregion
  }
}
