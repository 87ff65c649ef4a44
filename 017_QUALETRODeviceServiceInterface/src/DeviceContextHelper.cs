using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Utilities.Device;

namespace QUALETRO.Device.ServiceInterface
{
	/// <summary>
	/// QUALETRO device singleton
	/// </summary>
	public class DeviceContextHelper : IDisposable
	{
		// workaround to implement maximum incoming statistics timeout on
		// webservice side, in case (device) server has failed to report that
		// there are no new statistics to come for a long time
		const int IncomingStatisticsTimeout = 5000; //5 sec
		private readonly static Utilities.Device.Log4netExt Log =
			new Utilities.Device.Log4netExt(log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().
			                                                             DeclaringType));
		private static DeviceContextHelper instance = null;
		private long userAccountMark = 1;
		private RemoteEvents serverEvents = new RemoteEvents();
		private DateTime lastKnownInfoTime = DateTime.MinValue;
		private DateTime lastKnownSettingsTime = DateTime.MinValue;
		private System.Threading.Timer statisticsReceivedTimer;
		private bool serverEventAttached = false;
		private Tuple<QUALETRO.Types.Information, long> cachedInformation = null;
		private Tuple<QUALETRO.Types.Settings, long> cachedSettings = null;
		private Tuple<QUALETRO.Types.DynamicSettings, long> cachedDynamicSettings = null;
		// pending changes: edited settings not yet applied, with the settings mark they were based on
		private Tuple<QUALETRO.Types.Settings, long> tempSettings = null;
		private MemoryDataRing<QUALETRO.Types.Statistics> statsDataRing = 
			new MemoryDataRing<QUALETRO.Types.Statistics>(120);
		private MemoryDataRing<QUALETRO.Types.LogMessage> logsDataRing =
			new MemoryDataRing<QUALETRO.Types.LogMessage>(120);
		private readonly object syncStats = new object();
		private readonly object syncUserAccount = new object();
		private readonly object syncLogs = new object();
		private long statisticsMark = 0;
		private long logsMark = 0;
		private bool initDone = false;
		private IChannel registeredChannel = null;
		
		/// <summary>
		/// Singleton instance
		/// </summary>
		public static DeviceContextHelper Instance
		{
			get
			{
				if (instance == null)
				{
					DeviceContextHelper inst = new DeviceContextHelper();
					// CompareExchange keeps the first instance stored, so racing callers all get
					// the same object; a losing thread's extra instance is simply dropped.
					System.Threading.Interlocked.CompareExchange(ref instance, inst, null);
				}

				return instance;
			}
		}

		/// <summary>
		/// Current device boot mark
		/// </summary>
		public long BootMark
		{ get; private set; }

		/// <summary>
		/// Current user account mark
		/// </summary>
		public long UserAccountMark
		{
			get
			{
				lock (syncUserAccount)
					return userAccountMark;
			}
			set
			{
				lock (syncUserAccount)
					this.userAccountMark = value;
			}
		}

		/// <summary>
		/// Default settings (custom defined by server)
		/// </summary>
		public QUALETRO.Types.Settings DefaultSettings
		{ get; private set; }

		/// <summary>
		/// Default dynamic settings (custom defined by server)
		/// </summary>
		public QUALETRO.Types.DynamicSettings DefaultDynamicSettings
		{ get; private set; }

		/// <summary>
		/// Private constructor to instantiate singleton class
		/// </summary>
		private DeviceContextHelper()
		{
			// zero boot mark means that data has not been initialized yet
			BootMark = 0;
		}

		/// <summary>
		/// Initializes communication helper
		/// </summary>
		public void Init()
		{
			if (initDone)
				return;

			// the statistics timer is implemented to immediately start detect failures.
			statisticsReceivedTimer =
				new System.Threading.Timer((_) =>
				{
					// Handlers are detached and remoting is reset before a new attach, so events
					// from the dead link cannot reach this object twice after reconnecting.
					Detach();
					Remoting.Utils.WebServiceUtils.ResetRemoting();
					try
					{
						if(Attach())
						{
							// Rebuilding the cache raises every cached mark by one, so clients with
							// the old marks receive fresh info and settings after a reconnect.
							InitDeviceCache();
							// (re)start device server
							StartDeviceProcessingThread();
						}
						else
							statisticsReceivedTimer.Change(IncomingStatisticsTimeout, 0);
					}
					catch(System.Runtime.Remoting.RemotingException)
					{
						// the server dropped during the attach: try again after the timeout
						statisticsReceivedTimer.Change(IncomingStatisticsTimeout, 0);
					}
				}, null, IncomingStatisticsTimeout, 0);
			
			//Register Event Channel\\
			Guid rndId = Guid.NewGuid();
			string rndStr = "DeviceContextHelperChannel." + rndId.ToString();
			Dictionary<string, string> props = new Dictionary<string, string>();
			props.Add("portName", rndStr);
			props.Add("name", "DeviceContextHelperEventsChannel");
			props.Add("exclusiveAddressUse", "false");
			// Deserialization is limited to the low type filter level, which is enough for the
			// event callbacks this channel receives.
			props.Add("typeFilterLevel", System.Runtime.Serialization.Formatters.TypeFilterLevel.Low.ToString());
			// set binary (de)serializer objects
			BinaryServerFormatterSinkProvider serializerProvider = new BinaryServerFormatterSinkProvider();
			BinaryClientFormatterSinkProvider deserializerProvider = new BinaryClientFormatterSinkProvider();
			serializerProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

			// register channel only if no channel with such name was already registered
			if (ChannelServices.GetChannel("DeviceContextHelperEventsChannel") == null) {
				// The port name gets a random GUID so several processes can each open their own
				// callback channel without clashing.
				registeredChannel = new IpcChannel(props, deserializerProvider, serializerProvider);
				try
				{
					ChannelServices.RegisterChannel(registeredChannel, false);
				}
				catch(System.Runtime.Remoting.RemotingException)
				{ }
			}

			//Try to register event immediately\\
			try
			{
				if (Remoting.Utils.WebServiceUtils.EnsureInitDone())
				{
					// Handlers that the timer or an earlier call attached are detached first, so they are not
					// added twice.
					Detach();
					Attach();
					
					BootMark = LoadAndUpdateBootMark();
					InitDeviceCache();
					
					// initDone is set only when the server is reachable and the attach succeeds;
					// if not, a later Init call tries again, while the timer keeps trying to
					// reconnect.
					initDone = true;
				}
			}
			catch(System.Runtime.Remoting.RemotingException)
			{ /* ignore, wait last statistics timeout */ }
			catch(Exception ex)
			{
				Log.Error("Error during initialization", ex);
				// Remoting errors are swallowed so the timer can retry; any other exception is
				// logged and rethrown to the caller.
				throw;
			}
		}

		/// <summary>
		/// Start to process device's periodic tasks
		/// </summary>
		public void StartDeviceProcessingThread()
		{
			try
			{
				if (Remoting.Utils.WebServiceUtils.EnsureInitDone())
					Remoting.Utils.WebServiceUtils.RemoteDevice.StartDeviceThread();
			}
			catch(System.Runtime.Remoting.RemotingException)
			{ /* ignore, wait last statistics timeout */ }
			catch(Exception ex)
			{
				Log.Error("Error during device processing", ex);
				throw;
			}
		}

		/// <summary>
		/// Gets Information object from cache if changed
		/// </summary>
		/// <param name="knownBootMark">Known device boot mark</param>
		/// <param name="knownInfoMark">Known info mark</param>
		/// <param name="currentInfoMark">Current info mark</param>
		/// <returns>Information or null</returns>
		public QUALETRO.Types.Information GetInformation(
				long knownBootMark, long knownInfoMark, out long currentInfoMark)
		{
			QUALETRO.Types.Information info = null;
			var cachedInfo = cachedInformation;
			currentInfoMark = cachedInfo.Item2;

			// A different boot mark forces the full object back even if the client's mark is
			// higher, because marks restart their meaning on every boot.
			if(knownBootMark != BootMark || currentInfoMark > knownInfoMark)
				info = cachedInfo.Item1;

			return info;
		}

		/// <summary>
		/// Gets Settings object from cache if changed
		/// </summary>
		/// <param name="knownBootMark">Known device boot mark</param>
		/// <param name="knownSettingsMark">Known settings mark</param>
		/// <param name="currentSettingsMark">Current settings mark</param>
		/// <returns>Settings or null</returns>
		public QUALETRO.Types.Settings GetSettings(
				long knownBootMark, long knownSettingsMark, out long currentSettingsMark)
		{
			QUALETRO.Types.Settings settings = null;
			var cachedSettings = this.cachedSettings;
			currentSettingsMark = cachedSettings.Item2;

			if(knownBootMark != BootMark || currentSettingsMark > knownSettingsMark)
				settings = cachedSettings.Item1;

			return settings;
		}

		/// <summary>
		/// Gets DynamicSettings object from cache if changed
		/// </summary>
		/// <param name="knownBootMark">Known device boot mark</param>
		/// <param name="knownDynamicSettingsMark">Known dynamic settings mark</param>
		/// <param name="currentDynamicSettingsMark">Current dynamic settings mark</param>
		/// <returns>Dynamic settings or null</returns>
		public QUALETRO.Types.DynamicSettings GetDynamicSettings(
				long knownBootMark, long knownDynamicSettingsMark, out long currentDynamicSettingsMark)
		{
			QUALETRO.Types.DynamicSettings dynamicSettings = null;
			var cachedDynamicSettings = this.cachedDynamicSettings;
			currentDynamicSettingsMark = cachedDynamicSettings.Item2;

			if(knownBootMark != BootMark || currentDynamicSettingsMark > knownDynamicSettingsMark)
				dynamicSettings = cachedDynamicSettings.Item1;

			return dynamicSettings;
		}

		/// <summary>
		/// Gets array of Statistics object from cache if changed
		/// starting after knownStatisticsMark. In case when bootmark changed
		/// statistics will be read browsing  data base several objects back
		/// starting from latest (last) data base record
		/// </summary>
		/// <remarks>
		/// data object can't be null, at least to prevent client to process
		/// data
		/// </remarks>
		/// <param name="knownBootMark">Known device boot mark</param>
		/// <param name="knownStatisticsMark">Known statistics mark</param>
		/// <param name="currentStatsMark">Current statistics mark</param>
		/// <returns>Statistics object, could be null</returns>
		public QUALETRO.Types.Statistics[] GetStatistics(
			long knownBootMark, long knownStatisticsMark, out long currentStatsMark)
		{
			QUALETRO.Types.Statistics[] data = null;

			lock (syncStats)
			{
				QUALETRO.Types.Statistics lastStat = statsDataRing.RetrieveLastData();
				// An empty ring reports mark 0, so a client that already knows mark 0 gets null,
				// not an empty array.
				if (lastStat != null)
					currentStatsMark = lastStat.Mark;
				else
					currentStatsMark = 0;
				
				if (knownBootMark != BootMark)
				{
					// On a boot mismatch the client gets at most the last six entries: with
					// current mark 40 the ring is read from mark 35. Math.Max keeps the start at 0
					// while fewer than five marks exist.
					data = statsDataRing.GetDataSince(Math.Max(currentStatsMark - 5, 0));
				}
				else if (currentStatsMark > knownStatisticsMark)
				{
					// retrieve next statistics, new statistics were generated
					data = statsDataRing.GetDataSince(knownStatisticsMark + 1);
				}
			}

			return data;
		}

		/// <summary>
		/// Gets array of Logs object from cache if changed
		/// starting after knownLogMark. In case when bootmark changed
		/// logs will be read browsing  data base several objects back
		/// starting from latest (last) data base record
		/// </summary>
		/// <remarks>
		/// data object can't be null, at least to prevent client to process
		/// data
		/// </remarks>
		/// <param name="knownBootMark">Known device boot mark</param>
		/// <param name="knownLogMark">Known log mark</param>
		/// <param name="currentLogMark">Current log mark</param>
		/// <returns>Log object, could be null</returns>
		public QUALETRO.Types.LogMessage[] GetLog(
			long knownBootMark, long knownLogMark, out long currentLogMark)
		{
			QUALETRO.Types.LogMessage[] data = null;

			lock (syncLogs)
			{
				currentLogMark = logsMark;

				if (knownBootMark != BootMark)
				{
					// After a boot mismatch every log entry still held in the ring is returned,
					// not just a recent tail as with statistics.
					data = logsDataRing.GetDataSince(0);
				}
				else if (currentLogMark > knownLogMark)
				{
					// retrieve next log, new logs were generated
					data = logsDataRing.GetDataSince(knownLogMark + 1);
				}
			}

			return data;
		}

		/// <summary>
		/// Stores new Settings object to cache (originated by some local change)
		/// </summary>
		/// <param name="settings">new Settings object</param>
		public void UpdateSettingsData(QUALETRO.Types.Settings settings)
		{
			// This mark is read before the swap and the tuple is replaced in one assignment, so
			// readers always see a matching object and mark pair. Nothing locks it, so two updates
			// at once can produce the same mark.
			long currentSettingsMark = cachedSettings.Item2 + 1;

			// A changed time zone clears the culture's cached data so that later local time
			// conversions use the new zone.
			if(settings.TimeSettings.TimeZone !=
			   cachedSettings.Item1.TimeSettings.TimeZone)
				CultureInfo.CurrentCulture.ClearCachedData();
			
			cachedSettings = new Tuple<QUALETRO.Types.Settings, long>(settings, currentSettingsMark);
		}

		/// <summary>
		/// Gets a copy of the pending (not yet applied) settings; while none are pending,
		/// or once the applied settings have changed, a copy of the current settings
		/// </summary>
		/// <returns>Settings to edit</returns>
		public QUALETRO.Types.Settings GetTempSettings()
		{
			var cachedSettings = this.cachedSettings;
			var temp = tempSettings;
			if(temp == null || temp.Item2 != cachedSettings.Item2)
				temp = new Tuple<QUALETRO.Types.Settings, long>(cachedSettings.Item1, cachedSettings.Item2);

			return temp.Item1.DeepClone() as QUALETRO.Types.Settings;
		}

		/// <summary>
		/// Stores edited settings as the pending changes
		/// </summary>
		/// <param name="settings">edited Settings object</param>
		public void UpdateTempSettings(QUALETRO.Types.Settings settings)
		{
			tempSettings = new Tuple<QUALETRO.Types.Settings, long>(
				settings.DeepClone() as QUALETRO.Types.Settings, cachedSettings.Item2);
		}

		/// <summary>
		/// Stores new DynamicSettings object to cache (originated by some local change)
		/// </summary>
		/// <param name="settings">new DynamicSettings object</param>
		public void UpdateDynamicSettingsData(QUALETRO.Types.DynamicSettings settings)
		{
			long currentDynamicSettingsMark = cachedDynamicSettings.Item2 + 1;
			cachedDynamicSettings = new Tuple<QUALETRO.Types.DynamicSettings, long>(
				settings, currentDynamicSettingsMark);
		}

		/// <summary>
		/// Disposes this object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Disposes used resources
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(statisticsReceivedTimer != null)
					statisticsReceivedTimer.Dispose();
			}
		}

		#region Private methods

		/// <summary>
		/// Reads current boot mark and updates to next
		/// </summary>
		/// <returns>Updated boot mark if successful, -1 otherwise</returns>
		private static long LoadAndUpdateBootMark()
		{
			const string bootMarkFileName = "/rw/config/BootMark.txt";
			long bootMarkCounter = 0;
	
			// read boot mark value
			try
			{
				using (System.IO.StreamReader fs =
						new System.IO.StreamReader(bootMarkFileName))
				{
					// An unreadable or empty first line leaves the counter at 0, so the next boot
					// mark becomes 1.
					long.TryParse(fs.ReadLine(), out bootMarkCounter);
				}
			}
			catch(System.IO.IOException)
			{
				// no new boot found, it means that file doesnt exist
			}
			// Each start of the service takes a new boot mark, so clients holding the previous one
			// are sent full data.
			++bootMarkCounter;
			// increment and store
			try
			{
				using (System.IO.StreamWriter fs =
						new System.IO.StreamWriter(bootMarkFileName, false))
				{
					fs.WriteLine(bootMarkCounter);
				}
			}
			catch (System.IO.IOException)
			{
				// stream write exception handling
				return -1;
			}
			catch (System.UnauthorizedAccessException)
			{
				// invalid path were specified
				return -1;
			}
			catch (System.Security.SecurityException)
			{
				// Current user doesnt have required permissions
				return -1;
			}
			// sync boot mark to flash
			Utilities.Device.DeviceHelper.ExecuteProcess("sync", string.Empty);
			
			return bootMarkCounter;
		}

		/// <summary>
		/// Info changed remote events handler
		/// </summary>
		/// <param name="sender">event sender object</param>
		/// <param name="e">event arguments</param>
		private void InfoChangedEventHandler(object sender, Remoting.Types.InfoChangedEventArgs e)
		{
			// check that new data is actual and not older that current cached data
			if (e.ArgTime > lastKnownInfoTime)
			{
				lastKnownInfoTime = e.ArgTime;
				long currentInfoMark = cachedInformation.Item2 + 1;
				cachedInformation = new Tuple<QUALETRO.Types.Information, long>(e.Info, currentInfoMark);
			}
		}

		/// <summary>
		/// New statistics created remote event handler
		/// </summary>
		/// <param name="sender">event sender object</param>
		/// <param name="e">event arguments</param>
		private void StaticticsCreatedEventHandler(object sender,
												   Remoting.Types.StatisticsCreatedEventArgs e)
		{
			lock (syncStats)
			{
				// timer is used to check for incoming statistics failures
				statisticsReceivedTimer.Change(IncomingStatisticsTimeout, 0);

				// manualy increment mark, for cache validity tracking
				++statisticsMark;
				// save new statistics object, we must be sure that e.Statistics
				// member is cloned and doesn't share reference
				QUALETRO.Types.Statistics stats = e.Statistics;
				// cache only mark
				stats.Mark = statisticsMark;
				// store statistics object witk known mark
				statsDataRing.InsertData(statisticsMark, stats);
			}
		}

		/// <summary>
		/// Settings changed autonomously (because of some external cause).
		/// ie. card inserted, settings file changed, etc.
		/// </summary>
		/// <param name="sender">event sender object</param>
		/// <param name="e">event arguments</param>
		private void SettingsChangedAutonomouslyHandler(object sender,
														Remoting.Types.SettingsChangedEventArgs e)
		{
			// check that new data is actual and not older that current cached data
			if (e.ArgTime > lastKnownSettingsTime)
			{
				lastKnownSettingsTime = e.ArgTime;
				long currentSettingsMark = cachedSettings.Item2 + 1;
				cachedSettings = new Tuple<QUALETRO.Types.Settings, long>(e.Settings, currentSettingsMark);
			}
		}

		/// <summary>
		/// New log created remote event handler
		/// </summary>
		/// <param name="sender">event sender object</param>
		/// <param name="e">event arguments</param>
		private void LogChangedEventHandler(object sender,
												   Remoting.Types.LogChangedEventArgs e)
		{
			lock (syncLogs)
			{
				// manually increment mark, for cache validity tracking
				++logsMark;
				// save new statistics object, we must be sure that e.LogMessage
				// member is cloned and doesn't share reference
				QUALETRO.Types.LogMessage log = e.LogMessage;
				// store log object with known mark
				logsDataRing.InsertData(logsMark, log);
			}
		}

		/// <summary>
		/// Attachs device events
		/// </summary>
		/// <returns>true if attachment is done or is already done, false otherwise</returns>
		private bool Attach()
		{
			if(Remoting.Utils.WebServiceUtils.EnsureInitDone())
			{
				// This flag is set before the registrations, so Detach also undoes an attach that a
				// dropped server cut short; it skips the unregister calls when nothing was attached.
				serverEventAttached = true;

				//attach info changed event
				serverEvents.InfoChanged += InfoChangedEventHandler;
				Remoting.Utils.WebServiceUtils.RemoteDevice.InfoChanged.Register(
					serverEvents.InfoChangedEventHandler);
				
				// attach statistics created event
				serverEvents.StaticticsCreated += StaticticsCreatedEventHandler;
				Remoting.Utils.WebServiceUtils.RemoteDevice.StatisticsCreated.Register(
					serverEvents.StatisticsCreatedEventHandler);

				// attach settings changed autonomously event
				serverEvents.SettingsChangedAutonomously += SettingsChangedAutonomouslyHandler;
				Remoting.Utils.WebServiceUtils.RemoteDevice.SettingsChangedAutonomously.Register(
					serverEvents.SettingsChangedAutonomouslyEventHandler);

				// attach log created event
				serverEvents.LogChanged += LogChangedEventHandler;
				Remoting.Utils.WebServiceUtils.RemoteDevice.LogChanged.Register(
					serverEvents.LogChangedEventHandler);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Detach device events
		/// </summary>
		private void Detach()
		{
			if(serverEventAttached)
			{
				// detach event handlers
				serverEvents.InfoChanged -= InfoChangedEventHandler;
				serverEvents.StaticticsCreated -= StaticticsCreatedEventHandler;
				serverEvents.SettingsChangedAutonomously -= SettingsChangedAutonomouslyHandler;
				serverEvents.LogChanged -= LogChangedEventHandler;
				try
				{
					Remoting.Utils.WebServiceUtils.RemoteDevice.SettingsChangedAutonomously.Unregister(
						serverEvents.SettingsChangedAutonomouslyEventHandler);
					Remoting.Utils.WebServiceUtils.RemoteDevice.StatisticsCreated.Unregister(
						serverEvents.StatisticsCreatedEventHandler);
					Remoting.Utils.WebServiceUtils.RemoteDevice.InfoChanged.Unregister(
						serverEvents.InfoChangedEventHandler);
					Remoting.Utils.WebServiceUtils.RemoteDevice.LogChanged.Unregister(
						serverEvents.LogChangedEventHandler);
				}
				catch(System.Runtime.Remoting.RemotingException)
				{
					// ignore remoting exceptions (other end might be down).
					// this cleanup will be performed anyway on DeviceServer side.
				}
				catch(Exception ex)
				{
					Console.WriteLine(ex);
				}
				// The flag is cleared even when the remote end could not be reached, so the next
				// Attach subscribes again.
				serverEventAttached = false;
			}
		}

		/// <summary>
		/// Initializes device cache
		/// </summary>
		private void InitDeviceCache()
		{
			// Marks start at 1 on the first load and grow by one on every reload, so a client's
			// known mark from before a reconnect always compares as older.
			long currentInfoMark = 1;
			if (cachedInformation != null)
				currentInfoMark = cachedInformation.Item2 + 1;
			
			cachedInformation = new Tuple<QUALETRO.Types.Information, long>(
				Remoting.Utils.WebServiceUtils.RemoteDevice.GetInformation(),
				currentInfoMark);

			long currentSettingsMark = 1;
			if (cachedSettings != null)
				currentSettingsMark = cachedSettings.Item2 + 1;
			
			cachedSettings = new Tuple<QUALETRO.Types.Settings, long>(
				Remoting.Utils.WebServiceUtils.RemoteDevice.GetSettings(),
				currentSettingsMark);
			
			long currentDynamicSettingsMark = 1;
			if (cachedDynamicSettings != null)
				currentDynamicSettingsMark = cachedDynamicSettings.Item2 + 1;
			
			cachedDynamicSettings = new Tuple<QUALETRO.Types.DynamicSettings, long>(
				Remoting.Utils.WebServiceUtils.RemoteDevice.GetDynamicSettings(),
				currentDynamicSettingsMark);

			// preserve settings that its set by DeviceServer
			DefaultSettings =
				Remoting.Utils.WebServiceUtils.RemoteDevice.GetDefaultSettings();
			DefaultDynamicSettings =
				Remoting.Utils.WebServiceUtils.RemoteDevice.GetDefaultDynamicSettings();
			
			// collect all init logs
			QUALETRO.Types.LogMessage[] initLog =
				Remoting.Utils.WebServiceUtils.RemoteDevice.GetInitLog();
			
			lock (syncLogs)
			{
				// Init logs are appended after any logs already held and take the next marks, so a
				// reconnect adds them again under new marks.
				foreach (QUALETRO.Types.LogMessage logItem in initLog)
					logsDataRing.InsertData(++logsMark, logItem);
			}
		}
		#endregion // Private methods
	}
}
