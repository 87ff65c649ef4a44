// Another version of two PipelineController methods (a thread-based recording scheduler over
// SchedulerSettings/RecordingCommand and recorder XamlSettings, and an SRT monitor over
// ControllablePipeline* calls), none of which exist in this version. The build keeps the
// PipelineController_XmslChainManagement / _XmslModuleManagement versions; this file stays out of
// the build (QUALETRODevice.csproj).
namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        private void StartRecordingSchedulerThread(CancellationToken cancelToken)
        {
            // After the first await, the loop goes on running on thread-pool threads. The thread
            // name only applies to the code before that await.
            new Thread(
                async delegate ()
                {
                    try
                    {
                        while (true)
                        {
                            // Cancellation is only checked at the top of each pass. The delays
                            // below take no token, so a stop request is seen only after the
                            // current wait ends, which can be up to a day.
                            cancelToken.ThrowIfCancellationRequested();
                            var scheduleSettings = SchedulerSettings.GetCurrentSchedulerSettings();
                            if (scheduleSettings != null)
                            {
                                if (scheduleSettings.Enable &&
                                   scheduleSettings.Times != null &&
                                   scheduleSettings.Times.Length > 0 &&
                                   pipelinePassedToApply != null)
                                {
                                    Dictionary<TimeSpan, RecordingCommand> scheduleByTime =
                                        SchedulerSettings.ToDictionary(scheduleSettings.Times);
                                    // A fresh GUID is generated for each scheduled time on every
                                    // pass. The ids are not stable from one pass to the next.
                                    List<Guid> scheduleIds
                                        = scheduleByTime.Keys.Select(t => Guid.NewGuid()).ToList();
                                    TimeSpan nextScheduleEvent = TimeSpan.MaxValue;
                                    DateTime now = DateTime.Now;
                                    foreach (var xaml in currentFunctionalPipeline.Modules)
                                    {
                                        if (xaml is QUALETRO.Types.Recorder recorder)
                                        {
                                            // A Disabled recorder is skipped. Master recorders run
                                            // the schedule themselves, while Replica recorders
                                            // mirror it. Each call may shorten nextScheduleEvent.
                                            switch (((QUALETRO.Types.RecorderSettings)recorder.XamlSettings).RecordingSchedulerMode)
                                            {
                                                case RecordingSchedulerMode.Disabled:
                                                    continue;

                                                case RecordingSchedulerMode.Master:
                                                    {
                                                        nextScheduleEvent = SchedulerSettings.ExecuteScheduledRecording
                                                            (recorder, scheduleByTime, scheduleIds, now, nextScheduleEvent);
                                                        break;
                                                    }
                                                case RecordingSchedulerMode.Replica:
                                                    {
                                                        nextScheduleEvent = SchedulerSettings.ExecuteMirroredSchedule
                                                            (recorder, scheduleByTime, scheduleIds, now, nextScheduleEvent);
                                                        break;
                                                    }
                                            }
                                        }
                                    }

                                    TimeSpan delay;
                                    // TimeSpan.MaxValue means no Master or Replica recorder
                                    // reported a pending event, so the scheduler checks again the
                                    // next day.
                                    if (nextScheduleEvent == TimeSpan.MaxValue)
                                    {
                                        delay = TimeSpan.FromDays(1);
                                    }
                                    else if (nextScheduleEvent < TimeSpan.FromMilliseconds(500))
                                    {
                                        delay = nextScheduleEvent;
                                    }
                                    else
                                    {
                                        // Waiting 60% of the remaining time and then recomputing
                                        // lets each pass close in on the event without
                                        // oversleeping. For an event 10 s away this waits 6 s,
                                        // then about 2.4 s, and so on. Once the gap drops under
                                        // 500 ms, the exact remainder is used instead.
                                        delay = TimeSpan.FromMilliseconds((long)(nextScheduleEvent.TotalMilliseconds * 0.6));        // 60%
                                    }
                                    await Task.Delay(delay);
                                }
                                else
                                {
                                    await Task.Delay(TimeSpan.FromSeconds(10));
                                }
                            }
                            else
                            {
                                await Task.Delay(TimeSpan.FromSeconds(10));
                            }
                        }
                    }
                    catch (System.OperationCanceledException)
                    {
                        return;
                    }
                })
            { Name = "PipeCtl/RecSchd" }.Start();
        }
        private void StartSrtUnicastIPChangeMonitorThread(CancellationToken cancelToken)
        {
            new Thread(
              async delegate ()
              {
                  try
                  {
                      while (true)
                      {
                          cancelToken.ThrowIfCancellationRequested();


                          if (pipelinePassedToApply != null &&
                              currentFunctionalPipeline != null)
                          {
                              // A configuration pass is run only if the recovering-status check
                              // succeeds. It passes the current pipeline as both the original and
                              // the modified pipeline, so only address-driven differences are
                              // applied.
                              ServerStatus serverStatus =
                                  ControllablePipelineRecoveringStatusChanged(
                                      currentFunctionalPipeline.AVProcessors, cancelToken, null);
                              if (serverStatus.Result.IsSuccess)
                              {
                                  ServerStatus result =
                                        ControllablePipelineConfigurationChanged(currentFunctionalPipeline, currentFunctionalPipeline, cancelToken, null);
                              }
                          }
                          await Task.Delay(Constants.SrtUnicastCheckForChangesDelay);
                      }
                  }
                  catch (System.OperationCanceledException)
                  {
                      return;
                  }
                  catch (Exception e)
                  {
                      Log.Error(e.Message);
                  }
              })
            { Name = "PipeCtl/SrtMonitoring" }.Start();
        }
    }
}
