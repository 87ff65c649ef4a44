/*
 * Supplies mock board descriptions for simulation tests. A static table maps each supported
 * subsystem and pin setup pair to its counts of video and analog audio ports, and each builder
 * holds one such pair chosen at construction. Reading the Information property looks that pair up
 * and fills a new Information object with fixed identity, storage and Ethernet values. It then
 * generates one entry per counted port, video ports first and analog audio ports numbered right
 * after them. A pair missing from the table yields null rather than an exception.
 */
using QUALETRO.Device;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using static QUALETRO.Device.Device;

namespace MenuTest
{
    /// <summary>
    /// Builds the Board information for mock up purposes under simulation.
    /// The set of available boards corresponds to those available in the simulated Pilot.
    /// </summary>
    public class BoardInformationBuilder
    {
        /// <summary>
        /// Board name
        /// </summary>
        readonly QUALETRO.Device.Device.SubSystemID boardName = QUALETRO.Device.Device.SubSystemID.Unknown;

        /// <summary>
        /// Situation of the board in a multiple board set up
        /// </summary>
        readonly PinIndex boardPinIndex = PinIndex.PinSetupDefault;

        /// <summary>
        /// Count of available input / output
        /// </summary>
        public struct IOInformation
        {
            /// <summary>
            /// CreateInformation adds the video and analog audio input counts to get the input
            /// total, and the two output counts to get the output total, so each field sets how
            /// many port entries of that kind are generated.
            /// </summary>
            public int VideoInputCount;
            public int VideoOutputCount;
            public int AnalogAudioInputCount;
            public int AnalogAudioOutputCount;

            /// <summary>
            /// Takes the four counts positionally in the order video in, video out, analog in,
            /// analog out; the table below uses object initializers instead.
            /// </summary>
            public IOInformation(int vinCount, int voutCount, int analogInCount, int analogOutCount)
            {
                VideoInputCount = vinCount;
                VideoOutputCount = voutCount;
                AnalogAudioInputCount = analogInCount;
                AnalogAudioOutputCount = analogOutCount;
            }
        }
        
        /// <summary>
        /// Only pairs listed here can be built, for example (MonarchEdgeDecoder, PinSetupTwoTwo)
        /// has no entry, so its Information is null. MonarchEdgeEncoder10Bit is the only subsystem
        /// with several pin setups, splitting its four video ports as four in, two in and two out,
        /// or three in and one out. Every entry has one analog audio input and two analog audio
        /// outputs.
        /// </summary>
        public static Dictionary<(QUALETRO.Device.Device.SubSystemID SubSystem,PinIndex Pin), IOInformation> BoardInformation = new Dictionary<(SubSystemID SubSystem, PinIndex Pin), IOInformation>() {
            { (SubSystemID.MonarchEdgeEncoder8Bit,PinIndex.PinSetupDefault) ,                new IOInformation{ VideoInputCount = 4,  VideoOutputCount = 0,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-Main
            { (SubSystemID.MonarchEdgeEncoder10Bit,PinIndex.PinSetupDefault) ,         new IOInformation{ VideoInputCount = 4,  VideoOutputCount = 0,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-8-VY1: card 1
            { (SubSystemID.MonarchEdgeDecoder, PinIndex.PinSetupDefault),     new IOInformation{ VideoInputCount = 0,  VideoOutputCount = 4,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-8-VY1: Input Card
            { (SubSystemID.MonarchEdgeEncoderDecoder,PinIndex.PinSetupDefault) ,         new IOInformation{ VideoInputCount = 1,  VideoOutputCount = 1,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-8-VY1: card 2
            { (SubSystemID.MonarchEdgeEncoder10Bit,PinIndex.PinSetupTwoTwo) ,          new IOInformation{ VideoInputCount = 2,  VideoOutputCount = 2,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-8-VY1: card 1 - Pin1
            { (SubSystemID.MonarchEdgeEncoder10Bit, PinIndex.PinSetupTwoTwoGenlockIn),          new IOInformation{ VideoInputCount = 2,  VideoOutputCount = 2,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-8-VY1: card 1 - Pin4
            { (SubSystemID.MonarchEdgeEncoder10Bit,PinIndex.PinSetupThreeOne) ,          new IOInformation{ VideoInputCount = 3,  VideoOutputCount = 1,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }},    //SA-8-VY1: card 1 - Pin2
            { (SubSystemID.MonarchEdgeEncoder10Bit,PinIndex.PinSetupThreeOneGenlockIn) ,          new IOInformation{ VideoInputCount = 3,  VideoOutputCount = 1,  AnalogAudioInputCount = 1,  AnalogAudioOutputCount = 2 }}     //SA-8-VY1: card 1 - Pin3
        };

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="subSystemID">Board to build having its configuration simulated</param>
        /// <param name="PinIndex">Board situation in a multiple board set up</param>
        public BoardInformationBuilder(QUALETRO.Device.Device.SubSystemID subSystemID, PinIndex PinIndex = PinIndex.PinSetupDefault)
        {
            // The pair is not checked here; an unknown pair only shows up when Information is read
            // and returns null.
            boardName = subSystemID;
            boardPinIndex = PinIndex;
        }
        /// <summary>
        /// Production of the Board information having its available IO (Input Output) inserted inside 
        /// </summary>
        public Information Information
        {
            // Each read builds a fresh object, so changes made to one returned Information do not
            // carry into the next read.
            get
            {
                return CreateInformation();
            }
        }

        private Information CreateInformation()
        {
            try
            {
                var theInformation = new Information();

                // The dictionary indexer throws KeyNotFoundException for a pair not in the table,
                // and the catch at the end turns that into a null result.
                var boardInfo = BoardInformation[(boardName, boardPinIndex)];

                var networkAdapterID1 = NetworkInterfaceId.Lan1;
                var networkAdapterID2 = NetworkInterfaceId.Lan2;

                // Stores the enum's numeric value; the identity fields that follow are the same
                // for every board.
                theInformation.SubsystemID    = (int)boardName;
                theInformation.PinIndex       = boardPinIndex;
                theInformation.SerialNumber   = "CC09924";
                theInformation.DeviceID       = 0x0550;
                theInformation.VendorID       = 0x102B;
                theInformation.PCBNumber      = "7525-01";
                theInformation.PCBRevision    = "1.0";
                theInformation.LocalMemorySize = 8192;
                theInformation.MaximumApertureSize = 256;
                theInformation.StoragesInformation = new StorageInformation[1];
                // Every board reports exactly one storage entry.
                theInformation.StoragesInformation[0] = new StorageInformation("dummy", "dummy", "dummy", "dummy", "dummy", "dummy", StorageType.Fixed, true, false, "Bus1Port1");
                theInformation.EthernetInterface1 = new EthernetInterfaceInformation(networkAdapterID1, "0020FC3237F8", "dummy", OperationalStatus.Up, "192.168.65.215");
                // The second interface is given an empty address string, unlike the first.
                theInformation.EthernetInterface2 = new EthernetInterfaceInformation(networkAdapterID2, "0020FC3237F8", "dummy", OperationalStatus.Up, "");


                // These counters are declared outside the loops so the audio loops continue
                // numbering from where the video loops stopped.
                int inputTravelRate;
                int outputTravelRate;
                theInformation.InputCount = boardInfo.VideoInputCount + boardInfo.AnalogAudioInputCount;
                // When the count is zero the array is left unassigned; both loops then run zero
                // times, so it is never indexed.
                if (theInformation.InputCount > 0)
                {
                    theInformation.InputsInformation = new InputInformation[theInformation.InputCount];
                }
                for (inputTravelRate = 0; inputTravelRate < boardInfo.VideoInputCount; inputTravelRate++)
                {
                    theInformation.InputsInformation[inputTravelRate] = new InputInformation()
                    {
                        PortIndex = inputTravelRate,
                        Type = ConnectorsType.Sdi,
                        IsVideoSignalPresent = true,
                        IsAudioSignalPresent = true
                    };
                }

                // For MonarchEdgeEncoder8Bit, InputCount is 4 + 1 = 5. The video loop fills
                // indices 0 to 3 and leaves inputTravelRate at 4, so this loop writes index 4. The
                // loop's own counter only counts audio ports.
                for (int travelRate = 0; travelRate < boardInfo.AnalogAudioInputCount; travelRate++)
                {
                    // The array index is evaluated before the initializer's post-increment, so the
                    // index and PortIndex match, and the increment then moves inputTravelRate to
                    // the next free slot.
                    theInformation.InputsInformation[inputTravelRate] = new InputInformation()
                    {
                        PortIndex = inputTravelRate++,
                        Type = ConnectorsType.AnalogAudio,
                        AVSupport = AVCombination.Audio,
                        IsVideoSignalPresent = false,
                        IsAudioSignalPresent = true
                    };
                }


                // For MonarchEdgeDecoder this is 4 + 2 = 6, with video at 0 to 3 and audio at 4
                // and 5. MonarchEdgeEncoder8Bit has no video outputs, so its audio outputs land at
                // 0 and 1.
                theInformation.OutputCount = boardInfo.VideoOutputCount + boardInfo.AnalogAudioOutputCount;
                if (theInformation.OutputCount > 0)
                {
                    theInformation.OutputsInformation = new OutputInformation[theInformation.OutputCount];
                }

                for (outputTravelRate = 0; outputTravelRate < boardInfo.VideoOutputCount; outputTravelRate++)
                {
                    theInformation.OutputsInformation[outputTravelRate] = new OutputInformation()
                    {
                        PortIndex = outputTravelRate,
                        Type = ConnectorsType.Sdi,
                        IsEnabled = true,
                    };
                }

                for (int travelRate = 0; travelRate < boardInfo.AnalogAudioOutputCount; travelRate++)
                {
                    // The same order applies as for inputs: the index is read before
                    // outputTravelRate is post-incremented.
                    theInformation.OutputsInformation[outputTravelRate] = new OutputInformation()
                    {
                        PortIndex = outputTravelRate++,
                        Type = ConnectorsType.AnalogAudio,
                        IsEnabled = true,
                    };
                }

                return theInformation;
            }
            catch(Exception)
            {
                // Any failure, including a missing table pair, becomes null, so callers must test
                // the result before use.
                return null;
            }
        }
    }
}
