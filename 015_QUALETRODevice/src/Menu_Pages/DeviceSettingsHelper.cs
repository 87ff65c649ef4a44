/*
 * Translates between front-panel connector choices and the device's audio pipeline. A static table
 * maps each subsystem and pin setup to the input and output port indices of every connector, and
 * the instance methods use the device's subsystem ID and pin index to pick the row they work with.
 * Reads walk the pipeline in deviceSettings to report which connector feeds an analog output.
 * Writes deep-clone the settings, rewire or add modules in the clone, and push it synchronously
 * through device.SetSettingsAsync; Ethernet changes follow the same clone, modify and send path.
 * The methods that touch the table or the device catch exceptions and return false or
 * ConnectorTypeInfo.NONE instead.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using static QUALETRO.Device.Device;


namespace QUALETRO.Device.Menu_Pages
{
    /// <summary>
    /// This class aims to decouple the concern of SettingsNode from MenuPage
    /// By only including things that are specific for manipulating SettingsNode
    /// </summary>
    class DeviceSettingsHelper
    {
        /// <summary>
        /// Keyed by (subsystem, pin setup); each inner map gives a connector's input port index and
        /// output port index, with -1 meaning the connector has no port in that direction. For
        /// example, on a 10-bit encoder in PinSetupTwoTwo, SDI3 is output port 0 and XLR is both
        /// input port 2 and output port 2. A pair or connector missing here makes the indexer throw
        /// KeyNotFoundException, which every caller catches. FindConnectorTypeByPortIndex searches
        /// these values in reverse, so if an index appears twice in one inner map the first
        /// matching entry wins.
        /// </summary>
        public static Dictionary<(SubSystemID, PinIndex), Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>> PortIndexByConnectorType =
            new Dictionary<(SubSystemID, PinIndex), Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>>()
        {
            // Edge Encoder 8 bit
            {
                (SubSystemID.MonarchEdgeEncoder8Bit, PinIndex.PinSetupDefault),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: -1)},
                    {ConnectorTypeInfo.SDI2, (inPort: 1, outPort: -1)},
                    {ConnectorTypeInfo.SDI3, (inPort: 2, outPort: -1)},
                    {ConnectorTypeInfo.SDI4, (inPort: 3, outPort: -1)},
                    {ConnectorTypeInfo.XLR, (inPort: 4, outPort: 0)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 1)}
                }
            },
            {
                (SubSystemID.MonarchEdgeEncoder10Bit, PinIndex.PinSetupTwoTwo),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: -1)},
                    {ConnectorTypeInfo.SDI2, (inPort: 1, outPort: -1)},
                    {ConnectorTypeInfo.SDI3, (inPort: -1, outPort: 0)},
                    {ConnectorTypeInfo.SDI4, (inPort: -1, outPort: 1)},
                    {ConnectorTypeInfo.XLR, (inPort: 2, outPort: 2)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 3)}
                }
            },
            {
                (SubSystemID.MonarchEdgeEncoder10Bit, PinIndex.PinSetupTwoTwoGenlockIn),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: -1)},
                    {ConnectorTypeInfo.SDI2, (inPort: 1, outPort: -1)},
                    {ConnectorTypeInfo.SDI3, (inPort: -1, outPort: 0)},
                    {ConnectorTypeInfo.SDI4, (inPort: -1, outPort: 1)},
                    {ConnectorTypeInfo.XLR, (inPort: 2, outPort: 2)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 3)}
                }
            },
            {
                (SubSystemID.MonarchEdgeEncoder10Bit, PinIndex.PinSetupThreeOne),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: -1)},
                    {ConnectorTypeInfo.SDI2, (inPort: 1, outPort: -1)},
                    {ConnectorTypeInfo.SDI3, (inPort: 2, outPort: -1)},
                    {ConnectorTypeInfo.SDI4, (inPort: -1, outPort: 0)},
                    {ConnectorTypeInfo.XLR, (inPort: 3, outPort: 1)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 2)}
                }
            },
            {
                (SubSystemID.MonarchEdgeEncoder10Bit, PinIndex.PinSetupThreeOneGenlockIn),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: -1)},
                    {ConnectorTypeInfo.SDI2, (inPort: 1, outPort: -1)},
                    {ConnectorTypeInfo.SDI3, (inPort: 2, outPort: -1)},
                    {ConnectorTypeInfo.SDI4, (inPort: -1, outPort: 0)},
                    {ConnectorTypeInfo.XLR, (inPort: 3, outPort: 1)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 2)}
                }
            },
            {
                (SubSystemID.MonarchEdgeEncoder10Bit, PinIndex.PinSetupDefault),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: -1)},
                    {ConnectorTypeInfo.SDI2, (inPort: 1, outPort: -1)},
                    {ConnectorTypeInfo.SDI3, (inPort: 2, outPort: -1)},
                    {ConnectorTypeInfo.SDI4, (inPort: 3, outPort: -1)},
                    {ConnectorTypeInfo.XLR, (inPort: 4, outPort: 0)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 1)}
                }
            },
            // Edge Decoder
            // SubSystemID.MonarchEdgeDecoder
            {
                (SubSystemID.MonarchEdgeDecoder, PinIndex.PinSetupDefault),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: -1, outPort: 0)},
                    {ConnectorTypeInfo.SDI2, (inPort: -1, outPort: 1)},
                    {ConnectorTypeInfo.SDI3, (inPort: -1, outPort: 2)},
                    {ConnectorTypeInfo.SDI4, (inPort: -1, outPort: 3)},
                    {ConnectorTypeInfo.XLR, (inPort: 0, outPort: 4)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 5)}
                }
            },
            // SubSystemID.MonarchEdgeEncoderDecoder
            {
                (SubSystemID.MonarchEdgeEncoderDecoder, PinIndex.PinSetupDefault),
                new Dictionary<ConnectorTypeInfo, (int inPort, int outPort)>()
                {
                    {ConnectorTypeInfo.SDI1, (inPort: 0, outPort: 0)},
                    {ConnectorTypeInfo.XLR, (inPort: 1, outPort: 1)},
                    {ConnectorTypeInfo.TRS, (inPort: -1, outPort: 2)}
                }
            }
        };

        /// <summary>
        /// The setters below never edit this object; they build their changes on DeepClone results,
        /// while GetAnalogOutputSource and DoesAnalogInputExist read its Pipeline directly.
        /// </summary>
        private readonly IDeviceSettings deviceSettings;
        /// <summary>
        /// Supplies SubsystemID and PinIndex, which together choose the row of
        /// PortIndexByConnectorType for every table lookup, plus the serial number.
        /// </summary>
        private readonly Information deviceInformation;
        /// <summary>
        /// Receives modified settings through SetSettingsAsync; each call here blocks on .Result.
        /// </summary>
        private readonly IDevice device;
        /// <summary>
        /// Notified with the pipeline the device returns after an analog source change.
        /// </summary>
        private readonly PipelineController pipelineController;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">IDeviceSettings</param>
        /// <param name="information">Device information</param>
        /// <param name="device">Access to LLAPI device</param>
        /// <param name="pipelineController">Access to pipeline controller</param>
        public DeviceSettingsHelper(IDeviceSettings settings, Information information, IDevice device, PipelineController pipelineController)
        {
            this.deviceSettings = settings;
            this.deviceInformation = information;
            this.device = device;
            this.pipelineController = pipelineController;
        }

        /// <summary>
        /// Get current device settings
        /// </summary>
        public IDeviceSettings DeviceSettings { get { return this.deviceSettings; } }

        /// <summary>
        /// Get the serial number
        /// </summary>
        /// <returns>The serial number</returns>
        public string GetSerialNumber()
        {
            return deviceInformation.SerialNumber;
        }

        /// <summary>
        /// Get the analog output parameters based on the requested output connector type
        /// </summary>
        /// <param name="outputConnectorType">The analog output connector type</param>
        /// <returns>Analog output configuration or audio mute</returns>
        public ConnectorTypeInfo GetAnalogOutputSource(ConnectorTypeInfo outputConnectorType)
        {
            // Stays NONE when the output has no input or when no local output shares its root
            // module.
            ConnectorTypeInfo analogOutputConnectorSource = ConnectorTypeInfo.NONE;

            try
            {
                SubSystemID subSystemID = (SubSystemID)deviceInformation.SubsystemID;
                PinIndex pinIndex = deviceInformation.PinIndex;

                (int inPort, int portIndex) selectedModuleIndices = PortIndexByConnectorType[(subSystemID, pinIndex)][outputConnectorType];

                // The table's output-port value becomes the PortIndex of the AnalogAudioOutput
                // module; for example, XLR on an edge decoder maps to output port 4. First throws
                // when no such module exists, and the catch turns that into NONE.
                var analogAudioOutput = deviceSettings.Pipeline.Modules.First(m => m is AnalogAudioOutput &&
                    (m as AnalogAudioOutput).PortIndex == selectedModuleIndices.portIndex) as AnalogAudioOutput;

                if(analogAudioOutput?.In != null)
                {
                    // An AudioSource between the analog output and its feed marks a path that
                    // starts from a decoder rather than a capture input, so the source is
                    // identified by which local output shares the same root module.
                    if(analogAudioOutput.In is AudioSource)
                    {
                        List <IModule> modulesUpstreamFromLocalSource = new List<IModule>();
                        // Element 0 of the list is the root reached by following the analog
                        // output's first input chain upward.
                        GetUpstreamRootModules(analogAudioOutput, modulesUpstreamFromLocalSource);
                        // Candidate output ports run from 0 up to the count reported by
                        // MenuFactory; the first LocalAudioOut whose root module ID matches
                        // decides the answer, reported as the connector whose outPort is i.
                        for(int i = 0; i < MenuFactory.GetNumberOfSDIOutputConnector(this.deviceInformation); i++)
                        {
                            // The port equal to the analog output's own PortIndex is skipped.
                            if(i != analogAudioOutput.PortIndex)
                            {
                                var otherLocalOut = deviceSettings.Pipeline.Modules.FirstOrDefault(m => m is LocalAudioOut &&
                                    (m as LocalAudioOut).PortIndex == i) as LocalAudioOut;
                                List <IModule> modulesUpstreamFromOtherSource = new List<IModule>();
                                // If no LocalAudioOut has port i, null is passed and the list
                                // holds that null, so reading its ModuleID throws and the whole
                                // lookup returns NONE.
                                GetUpstreamRootModules(otherLocalOut, modulesUpstreamFromOtherSource);
                                if(modulesUpstreamFromLocalSource[0].ModuleID == modulesUpstreamFromOtherSource[0].ModuleID)
                                {
                                    analogOutputConnectorSource = FindConnectorTypeByPortIndex(i, false);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the input is treated as a capture module: it is looked up by
                        // ModuleID and its capture port index is matched against the table's
                        // inPort column.
                        var inModule = deviceSettings.Pipeline.Modules.First(m => m.ModuleID == analogAudioOutput.In.ModuleID);
                        analogOutputConnectorSource = FindConnectorTypeByPortIndex(Pipeline.GetCapturePortIndex(inModule), true);
                    }
                }
                else
                {
                    analogOutputConnectorSource = ConnectorTypeInfo.NONE;
                }
            }
            catch(Exception e)
            {
                // Any failure, including a missing table row, is logged to the console and
                // reported as NONE.
                Console.WriteLine(e.ToString());
                analogOutputConnectorSource = ConnectorTypeInfo.NONE;
            }
            return analogOutputConnectorSource;
        }

        /// <summary>
        /// Get a copy of the current ethernet interface settings
        /// </summary>
        /// <param name="id">Id of the interface to copy</param>
        /// <returns>The interface copy, or null if not found</returns>
        public EthernetInterface GetEthernetInterfaceCopy(EthernetInterfaceID id)
        {
            EthernetInterface eth = null;
            // Only LAN1 and LAN2 are handled; any other id leaves eth null, which is what the
            // caller receives.
            switch (id)
            {
                case EthernetInterfaceID.LAN1:
                    eth = (EthernetInterface)this.deviceSettings.EthernetInterface1.DeepClone();
                    break;
                case EthernetInterfaceID.LAN2:
                    eth = (EthernetInterface)this.deviceSettings.EthernetInterface2.DeepClone();
                    break;
                default:
                    break;
            }
            return eth;
        }

        /// <summary>
        /// Send a new ethernet interface settings to the device manager for configuring the device
        /// </summary>
        /// <param name="eth">The inerface settings to be applied</param>
        /// <param name="id">Which interface to configure</param>
        /// <returns>Whether the operation was successful</returns>
        public bool ApplyNewEthernetSettings(EthernetInterface eth, EthernetInterfaceID id)
        {
            try
            {
                bool configured = true;
                // The whole settings object is cloned and only the chosen interface is replaced,
                // so the device is sent a complete Settings object with just that interface
                // swapped. A clone that is not a Settings makes the cast throw and the method
                // return false.
                var currentSettings = (Settings)this.deviceSettings.DeepClone();
                // change current settings
                switch (id)
                {
                    case EthernetInterfaceID.LAN1:
                        currentSettings.EthernetInterface1 = eth;
                        break;
                    case EthernetInterfaceID.LAN2:
                        currentSettings.EthernetInterface2 = eth;
                        break;
                    default:
                        // An unsupported id marks the call as failed and nothing is sent to the
                        // device.
                        configured = false;
                        break;
                }

                if (configured)
                {
                    // send modified settings for configuring the ethernet interface
                    var extra = new SettingsExtraData();
                    // Blocks on the async call and takes success from IsSuccess on the first tuple
                    // item; any exception, including one surfaced through .Result, ends in the
                    // catch and returns false.
                    var result = this.device.SetSettingsAsync(currentSettings, extra, "Device", "localhost").Result;
                    configured = result.Item1.IsSuccess;
                }

                return configured;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Update the pipeline according to the new analog audio configuration
        /// </summary>
        /// <param name="newSource">The new source configuration</param>
        /// <param name="outputConnectorType">The analog output connector type</param>
        /// <param name="isInput">Whether the requested connector is an input</param>
        /// <returns>True if success, false otherwise</returns>
        internal bool SetAnalogOutputSource(ConnectorTypeInfo newSource, ConnectorTypeInfo outputConnectorType, bool isInput)
        {
            try
            {
                // Same table row as in GetAnalogOutputSource; its outPort value, named portIndex
                // here, selects the AnalogAudioOutput module to rewire.
                SubSystemID subSystemID = (SubSystemID)deviceInformation.SubsystemID;
                PinIndex pinIndex = deviceInformation.PinIndex;

                (int inPort, int portIndex) selectedModuleIndices = PortIndexByConnectorType[(subSystemID, pinIndex)][outputConnectorType];

                // Stays false when the requested source equals the current one, so an unchanged
                // selection returns false and nothing is sent.
                bool settingsOk = false;

                ConnectorTypeInfo currentSource = GetAnalogOutputSource(outputConnectorType);
                if(newSource != currentSource)
                {
                    // All rewiring happens on updatedSettings; deviceSettings itself is not
                    // modified, and nothing reaches the device if settingsOk stays false.
                    var updatedSettings = deviceSettings.DeepClone() as IDeviceSettings;
                    var extra = new SettingsExtraData();

                    // Called before any Connect, Disconnect or Modules change on the cloned
                    // pipeline.
                    updatedSettings.Pipeline.UnfreezeFromSerialization();

                    // Makes sure the First lookup below can succeed by adding an AnalogAudioOutput
                    // with this PortIndex when the clone has none.
                    AnalogOutputExists(updatedSettings, selectedModuleIndices.portIndex);

                    //Change the analog output's source
                    var analogAudioOutput = updatedSettings.Pipeline.Modules.First(m => m is AnalogAudioOutput &&
                       (m as AnalogAudioOutput).PortIndex == selectedModuleIndices.portIndex) as AnalogAudioOutput;
                    if(analogAudioOutput?.In != null)
                    {
                        // An old decoder path is removed completely: the AudioSource is unhooked
                        // from both neighbours and dropped from Modules, so no stray AudioSource
                        // remains before a new one may be created.
                        if(analogAudioOutput.In is AudioSource)
                        {
                            var audioSource = analogAudioOutput.In as AudioSource;
                            updatedSettings.Pipeline.Disconnect(audioSource, analogAudioOutput);
                            updatedSettings.Pipeline.Disconnect(audioSource.In, audioSource);
                            updatedSettings.Pipeline.Modules.Remove(audioSource);
                        }
                        else
                        {
                            // A capture input only has its link to the output cut; the capture
                            // module itself stays in the pipeline.
                            updatedSettings.Pipeline.Disconnect(analogAudioOutput.In, analogAudioOutput);
                        }
                    }

                    // NONE leaves the output disconnected and still counts as success, so the
                    // change is sent.
                    if(newSource != ConnectorTypeInfo.NONE)
                    {
                        // The source's port number is read from the inPort column for both
                        // branches below; for example, on the 10-bit encoder TwoTwo setup, SDI2
                        // gives 1.
                        int sourcePortIndex = PortIndexByConnectorType[(subSystemID, pinIndex)][newSource].inPort;

                        // isInput chooses between wiring a capture module directly and building an
                        // AudioSource chain from the decoder behind a local output.
                        if(isInput)
                        {
                            settingsOk = this.ConnectAudioCaptureModuleToAnalogOutput(updatedSettings, analogAudioOutput, sourcePortIndex);
                        }
                        else
                        {
                            settingsOk = this.ConnectLocalAudioOutModuleToAnalogOutput(updatedSettings, analogAudioOutput, sourcePortIndex);
                        }
                    }
                    else
                    {
                        settingsOk = true;
                    }

                    if(settingsOk)
                    {
                        // The pipeline controller is handed a DeepClone of the pipeline in the
                        // settings the device returns (Item2), not the local clone, and this
                        // notification happens before the success flag is checked.
                        var result = this.device.SetSettingsAsync(updatedSettings, extra, "Device", "localhost").Result;
                        pipelineController.UpdateSettingsChangedAutonomouslyHandler(pipelineController, new UpdatePipelineEventArgs(result.Item2.Pipeline.DeepClone() as Pipeline));

                        if(!result.Item1.IsSuccess)
                        {
                            return false;
                        }
                    }


                }
                return settingsOk;
            }
            catch (Exception e)
            {
                // Exceptions, including a missing table row, are logged and give false.
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Verifies in the current pipeline if there exists a analog audio input connector
        /// </summary>
        /// <param name="portIndex">Return the port index of the analog audio input</param>
        /// <returns>Return true if found an analog audio input, otherwise false</returns>
        internal bool DoesAnalogInputExist(out int portIndex)
        {
            // Stays -1 whenever the method returns false.
            portIndex = -1;
            try
            {
                // Takes the first audio capture module of any port; First throws when there is
                // none, and the catch turns that into false.
                var analogInputModule = this.deviceSettings.Pipeline.Modules.First(m => Pipeline.IsAnAudioCaptureModule(m));
                if(analogInputModule != null)
                {
                    portIndex = Pipeline.GetCapturePortIndex(analogInputModule);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Private Methods

        /// <summary>
        /// Connect an analog audio capture module's output to an analog output module's input
        /// </summary>
        /// <param name="updatedSettings">Current settings updated</param>
        /// <param name="analogAudioOutput">The analog output module</param>
        /// <param name="sourcePortIndex">The analog input module's port index</param>
        /// <returns>True if success, false otherwise</returns>
        private bool ConnectAudioCaptureModuleToAnalogOutput(IDeviceSettings updatedSettings, AnalogAudioOutput analogAudioOutput, int sourcePortIndex)
        {
            try
            {
                // Matches the capture module whose capture port equals the table's inPort for the
                // chosen connector; when none matches, First throws and the method returns false.
                var analogInputModule = updatedSettings.Pipeline.Modules.First(m => Pipeline.IsAnAudioCaptureModule(m) &&
                            Pipeline.GetCapturePortIndex(m) == sourcePortIndex);
                if(analogInputModule != null)
                {
                    // The capture module is wired straight to the analog output with no
                    // AudioSource in between, which is how GetAnalogOutputSource later tells this
                    // case apart.
                    updatedSettings.Pipeline.Connect(analogInputModule, analogAudioOutput);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Connect a local module's output to an analog output module's input
        /// This call needs to create an instance of AudioSource
        /// </summary>
        /// <param name="updatedSettings">Current settings updated</param>
        /// <param name="analogAudioOutput">The analog output module</param>
        /// <param name="sourcePortIndex">The local module's port index</param>
        /// <returns>True if success, false otherwise</returns>
        private bool ConnectLocalAudioOutModuleToAnalogOutput(IDeviceSettings updatedSettings, AnalogAudioOutput analogAudioOutput, int sourcePortIndex)
        {
            try
            {
                // FirstOrDefault leaves localAudioOut null when no local output has that port; the
                // root list then holds null, the type test below fails and nothing is connected.
                var localAudioOut = updatedSettings.Pipeline.Modules.FirstOrDefault(m => m is LocalAudioOut && (m as LocalAudioOut).PortIndex == sourcePortIndex) as LocalAudioOut;
                // Created up front but added to the pipeline only when a decoder is found.
                var audioSource = new AudioSource();

                List<IModule> modulesUpstreamFromLocalSource = new List<IModule>();
                GetUpstreamRootModules(localAudioOut, modulesUpstreamFromLocalSource);

                // Element 0 is the root reached through the local output's first inputs.
                if(modulesUpstreamFromLocalSource[0] is IOutModule rootModule && rootModule != null)
                {
                    var rootOut = rootModule.Out;
                    // Only a root whose Out is an AVDecoder gets a chain: decoder to the new
                    // AudioSource to the analog output. That AudioSource is the marker
                    // GetAnalogOutputSource looks for.
                    if(rootOut != null && (rootOut as AVDecoder) != null)
                    {
                        updatedSettings.Pipeline.Modules.Add(audioSource);
                        updatedSettings.Pipeline.Connect(rootOut, audioSource);
                        updatedSettings.Pipeline.Connect(audioSource, analogAudioOutput);
                    }
                }
                // Returns true even when no chain was built, so the caller still sends the
                // settings with the analog output left unconnected.
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Find the connector type that uses a specific port index
        /// </summary>
        /// <param name="portIndex">Port index to find the connector type</param>
        /// <param name="isInput">Whether the given port index is an input</param>
        /// <returns>The connector type that uses the given port index</returns>
        private ConnectorTypeInfo FindConnectorTypeByPortIndex(int portIndex, bool isInput)
        {
            try
            {
                SubSystemID subSystemID = (SubSystemID)deviceInformation.SubsystemID;
                PinIndex pinIndex = deviceInformation.PinIndex;

                var portIndexByConnectorTypeForCurrentSlot = PortIndexByConnectorType[(subSystemID, pinIndex)];
                // Searches the current row's inPort or outPort column depending on isInput; for
                // example, on an edge decoder default setup both output port 4 and input port 0
                // give XLR. With no match, FirstOrDefault yields a default KeyValuePair whose Key
                // is the enum's zero value.
                var selectedConnector = portIndexByConnectorTypeForCurrentSlot.FirstOrDefault(c => isInput?c.Value.inPort == portIndex : c.Value.outPort == portIndex);

                return selectedConnector.Key;
            }
            catch (Exception e)
            {
                // A missing table row is logged and reported as NONE.
                Console.WriteLine(e.ToString());
                return ConnectorTypeInfo.NONE;
            }
        }

        /// <summary>
        /// Make sure that an IModule implementing IAnalogAudioOutput exists
        /// </summary>
        /// <param name="currentSettings">The current settings to be updated if needed</param>
        /// <param name="port">The expected analog module port</param>
        private void AnalogOutputExists(IDeviceSettings currentSettings, int port)
        {
            // Looks for an AnalogAudioOutput with this port; when there is none, a new one with
            // only PortIndex set and no inputs connected is appended to the module list.
            var analogAudioOutput = currentSettings.Pipeline.Modules.FirstOrDefault(m => m is AnalogAudioOutput &&
                (m as AnalogAudioOutput).PortIndex == port) as AnalogAudioOutput;
            if(analogAudioOutput == null)
            {
                analogAudioOutput = new AnalogAudioOutput();
                analogAudioOutput.PortIndex = port;
                currentSettings.Pipeline.Modules.Add(analogAudioOutput);
            }
        }

        /// <summary>
        /// Get all the root (no In or Ins) modules that are upstream from a given module
        /// </summary>
        /// <param name="module">The given module</param>
        /// <param name="upstreamRootModules">The list of root modules that are upstream from the given module</param>
        private void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            // Walks upward depth first: a non-null In is followed, otherwise each entry of Ins in
            // order, and a module with neither is appended as a root. Both casts yield null for a
            // null module, so null itself is appended. Example: a LocalAudioOut whose In has Ins
            // holding roots A and B gives [A, B].
            var inModule = module as IInModule;
            var insModule = module as IInModules;

            // In takes priority, so a module with a non-null In is never searched through its Ins.
            if(inModule?.In != null)
            {
                this.GetUpstreamRootModules(inModule.In, upstreamRootModules);
            }
            else if(insModule?.Ins?.Count > 0)
            {
                foreach(var inModuleCandidate in insModule.Ins)
                {
                    this.GetUpstreamRootModules(inModuleCandidate, upstreamRootModules);
                }
            }
            else
            {
                upstreamRootModules.Add(module);
            }
        }

        #endregion
    }
}
