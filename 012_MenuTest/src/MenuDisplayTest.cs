/*
 * Exercises the front-panel LCD menu from the root page through device information, network,
 * audio, SDI output source and maintenance pages, pressing simulated buttons and checking the two
 * text lines each page exposes. Each test builds board information for one subsystem and passes it
 * to SetupBoardForTesting, which fills strict mocks and a default pipeline. The test then builds
 * the menu tree with MenuFactory and walks it through ButtonPressed. The fields currentPage and
 * rootMenuPage are shared by every helper, so each Test* helper must start where the previous one
 * left the cursor. Each helper returns true only when all of its asserts pass, and RefreshScreen
 * prints the formatted 20x2 screen to the console as a visual trace.
 */
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using QUALETRO.Device;
using QUALETRO.Device.Menu_Pages;
using QUALETRO.Types;
using Utilities.Device;
using static QUALETRO.Device.Device;
using static QUALETRO.Device.LowLevelFrontEnd;
using Moq;
using static QUALETRO.Device.PipelineController;

namespace MenuTest
{
    /// <summary>
    /// Every public method carrying [TestMethod] runs independently, but all of them overwrite the
    /// same mock and page fields, so a test reads only the state it assigned itself.
    /// </summary>
    [TestClass]
    public class MenuDisplayTest
    {
        /// <summary>
        /// Handed to MenuFactory as a callback and also called after every simulated button press.
        /// It prints the two formatted LCD lines, but only for non-interactive pages; interactive
        /// (editing) pages print nothing here.
        /// </summary>
        public void RefreshScreen()
        {
            // Interactive pages are skipped because their content is read through GetCharacter in
            // ButtonPressed instead.
            if (!currentPage.IsInteractive)
            {
                // Updates the page's ScreenInformation before it is formatted, so the printed
                // lines reflect current data.
                currentPage.RefreshInformation();
                // FormatMenuStrings is evaluated twice, once per line; both calls format the same
                // page state.
                Console.Out.WriteLine(FormatMenuStrings()[0]);
                Console.Out.WriteLine(FormatMenuStrings()[1]);
            }
        }
        /// <summary>
        /// currentPage is the page the simulated LCD shows; every button handler returns the next
        /// page and ButtonPressed stores it here. rootMenuPage keeps the top of the tree from
        /// GenerateMenu.
        /// </summary>
        private MenuPage? rootMenuPage = null, currentPage = null;
        /// <summary>
        /// Width 20 drives every padding computation in the formatting helpers, for example the
        /// arrows in FormatSubMenuString land at columns 0 and 19.
        /// </summary>
        private Size lcdSize = new Size() { Width = 20, Height = 2 };
        /// <summary>
        /// Real monitor instance passed to GenerateMenu; it is not mocked.
        /// </summary>
        public NetInterfaceMonitor netInterfaceMonitor = new NetInterfaceMonitor();
        /// <summary>
        /// The mock fields are filled through SetupBoardForTesting's out parameters, so each test
        /// replaces them before the menu is built.
        /// </summary>
        private Mock<IDeviceSettings> mockSettings;
        private Mock<PipelineController> mockPipelineController;
        private Mock<LowLevelFrontEnd> mockLowLevel;
        private Mock<IDevicePersistentInfo> mockDevicePersistantInfo;
        private Mock<IExternalStorage> mockExternalStorage;
        private Mock<IDevice> mockDevice;

        /// <summary>
        /// Runs once per case yielded by GetVideoInputInfoCases; the case's VideoInputInfo is
        /// returned for every input index.
        /// </summary>
        [TestMethod]
        [DynamicData(nameof(GetVideoInputInfoCases), DynamicDataSourceType.Method)]
        public void TestRootMenuEncoder(uint videoInputIndex, object inputInfo)
        {
            // DynamicData passes parameters as object, so the info is cast back here; a case
            // holding another type would throw InvalidCastException.
            VideoInputInfo vi = (VideoInputInfo)inputInfo;

            // Board information for the 10-bit encoder subsystem; its input and output lists
            // decide which pages and how many entries the menu generates.
            Information? boardInfo = new BoardInformationBuilder(SubSystemID.MonarchEdgeEncoder10Bit, 
                PinIndex.PinSetupDefault).Information;
            Assert.IsNotNull(boardInfo);

            Pipeline? pipeline = null;
            // Fills the mock fields and the pipeline; the pipeline chosen depends on the subsystem
            // ID in boardInfo.
            SetupBoardForTesting(boardInfo, out pipeline, out mockLowLevel,
                out mockSettings, out mockDevicePersistantInfo,
                out mockExternalStorage, out mockDevice);

            // The strict mock wraps a real PipelineController constructed with the pipeline; any
            // member called without a Setup throws a MockException, so the setups below list
            // everything the menu may call on it.
            mockPipelineController = new Mock<PipelineController>(MockBehavior.Strict, pipeline);

            // Every input, whatever its index, reports the same 1920x1080 at 60/1 mode, which is
            // why all four inputs in TestDeviceInfo expect the same resolution text.
            mockPipelineController.Setup(p => p.GetVideoInputInfo(
                It.IsAny<uint>(), It.IsAny<CancellationToken>()))
                .ReturnsAsync(vi);
            // CallBase runs the real GetVideoOutputInfo against the pipeline instead of a canned
            // value.
            mockPipelineController.Setup(
                p => p.GetVideoOutputInfo(It.IsAny<uint>(),
                It.IsAny<CancellationToken>())).CallBase();
            // Keeps only modules whose runtime type is a closed Streamer<T>. Because Returns
            // receives a value, the list is built once here; modules added to the pipeline
            // afterwards would not appear in it.
            mockPipelineController.Setup(p => p.GetListOfInputStreams()).Returns(
                pipeline.Modules.Where(m => m.GetType().IsConstructedGenericType &&
                m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))
                .Select(m => m as IInModule).ToList());

            // RefreshScreen is passed as a method group so menu pages can trigger the same console
            // redraw the test uses.
            MenuFactory menuFactory = new MenuFactory(mockSettings.Object,
               boardInfo, mockExternalStorage.Object, RefreshScreen,
               mockDevicePersistantInfo.Object, mockPipelineController.Object,
               mockLowLevel.Object, mockDevice.Object);

            rootMenuPage = menuFactory.GenerateMenu(netInterfaceMonitor);
            currentPage = rootMenuPage;

            Assert.AreEqual(currentPage.ScreenInformation[0], "Main Menu");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Device Info.");

            // Prints the root screen; formatting it with CenterMenuString and FormatSubMenuString
            // exercises the padding code on real data.
            RefreshScreen();
            // TestDeviceInfo enters Device Info., walks its screens and leaves the root cursor on
            // the next item, checked by the asserts below.
            Assert.IsTrue(TestDeviceInfo(boardInfo));

            Assert.AreEqual(currentPage.ScreenInformation[0], "Main Menu");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Device Config.");

            // Order matters: network returns to Device Config., audio then moves right from there,
            // and maintenance moves right again. The encoder board has no SDI Out Source item, so
            // audio follows network directly.
            Assert.IsTrue(TestNetworkSettings());
            Assert.IsTrue(TestAudioSettings(boardInfo));
            Assert.IsTrue(TestMaintenanceMenu());
        }

        /// <summary>
        /// Same flow as the encoder test for the encoder/decoder subsystem, with an extra stream
        /// and the SDI Out Source page between network and audio settings.
        /// </summary>
        [TestMethod]
        [DynamicData(nameof(GetVideoInputInfoCases), DynamicDataSourceType.Method)]
        public void TestRootMenuEncoderDecoder(uint videoInputIndex, object inputInfo)
        {
            VideoInputInfo vi = (VideoInputInfo)inputInfo;

            Information? boardInfo = new BoardInformationBuilder(SubSystemID.MonarchEdgeEncoderDecoder,
                PinIndex.PinSetupDefault).Information;
            Assert.IsNotNull(boardInfo);

            Pipeline? pipeline = null;
            SetupBoardForTesting(boardInfo, out pipeline, out mockLowLevel, out mockSettings,
                out mockDevicePersistantInfo,
                out mockExternalStorage, out mockDevice);

            // Adds an RTSP streamer so GetListOfInputStreams has one entry and the SDI Out Source
            // pages can list "Stream1".
            Streamer<RTSPSettings> streamer = new Streamer<RTSPSettings>();
            streamer.ModuleID = Guid.NewGuid();
            streamer.Settings.FriendlyName = "Stream1";
            streamer.Settings.StreamSourceAddress = "rtsp://192.168.65.215:3049/S0";
            pipeline.Modules.Add(streamer);

            // Relies on the default pipeline's first module being the RTSP network receiver; if it
            // is not, the as-cast yields null and the next line throws NullReferenceException.
            QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsRTSP>? decoderNR =
                pipeline.Modules.FirstOrDefault() as QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsRTSP>;
            // The "N" format writes the streamer's Guid as 32 hex digits without hyphens.
            decoderNR.FriendlyName = streamer.ModuleID.ToString("N");

            // Created after the streamer is added so the Streamer<> filter below finds it.
            mockPipelineController = new Mock<PipelineController>(MockBehavior.Strict, pipeline);

            mockPipelineController.Setup(p => p.GetVideoInputInfo(
                It.IsAny<uint>(), It.IsAny<CancellationToken>()))
                .ReturnsAsync(vi);
            mockPipelineController.Setup(
                p => p.GetVideoOutputInfo(It.IsAny<uint>(),
                It.IsAny<CancellationToken>())).CallBase();
            mockPipelineController.Setup(p => p.GetListOfInputStreams()).Returns(
                pipeline.Modules.Where(m => m.GetType().IsConstructedGenericType &&
                m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))
                .Select(m => m as IInModule).ToList());

            MenuFactory menuFactory = new MenuFactory(mockSettings.Object,
                boardInfo, mockExternalStorage.Object, RefreshScreen,
                mockDevicePersistantInfo.Object, mockPipelineController.Object,
                mockLowLevel.Object, mockDevice.Object);

            rootMenuPage = menuFactory.GenerateMenu(netInterfaceMonitor);
            currentPage = rootMenuPage;

            Assert.AreEqual(currentPage.ScreenInformation[0], "Main Menu");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Device Info.");

            RefreshScreen();
            Assert.IsTrue(TestDeviceInfo(boardInfo));

            Assert.AreEqual(currentPage.ScreenInformation[0], "Main Menu");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Device Config.");

            Assert.IsTrue(TestNetworkSettings());
            // The encoder/decoder board exposes one SDI output here, so TestSDIOutSource loops
            // once.
            Assert.IsTrue(TestSDIOutSource(boardInfo));
            Assert.IsTrue(TestAudioSettings(boardInfo));
            Assert.IsTrue(TestMaintenanceMenu());
        }

        /// <summary>
        /// Decoder variant; GetVideoInputInfo has no setup, so with the strict mock any call the
        /// decoder menu makes to it would fail the test.
        /// </summary>
        [TestMethod]
        public void TestRootMenuDecoder()
        {
            Information? boardInfo = new BoardInformationBuilder(SubSystemID.MonarchEdgeDecoder,
                PinIndex.PinSetupDefault).Information;
            Assert.IsNotNull(boardInfo);

            Pipeline? pipeline = null;
            SetupBoardForTesting(boardInfo, out pipeline, out mockLowLevel, out mockSettings,
                out mockDevicePersistantInfo,
                out mockExternalStorage, out mockDevice);

            Streamer<RTSPSettings> streamer = new Streamer<RTSPSettings>();
            streamer.ModuleID = Guid.NewGuid();
            streamer.Settings.FriendlyName = "Stream1";
            streamer.Settings.StreamSourceAddress = "rtsp://192.168.65.215:3049/S0";
            pipeline.Modules.Add(streamer);

            QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsRTSP>? decoderNR =
                pipeline.Modules.FirstOrDefault() as QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsRTSP>;
            decoderNR.FriendlyName = streamer.ModuleID.ToString("N");

            // setup audio cap
            AnalogAudioCapture aca = new AnalogAudioCapture();
            // The analog capture module gets the port index equal to InputCount, one past the last
            // zero-based video input index.
            aca.PortIndex = boardInfo.InputCount;
            pipeline.Modules.Add(aca);

            // Built after the streamer and capture modules are added so the snapshot for
            // GetListOfInputStreams includes the streamer.
            mockPipelineController = new Mock<PipelineController>(MockBehavior.Strict, pipeline);

            // Only output info and the stream list are set up here, matching what a decoder-only
            // menu reads.
            mockPipelineController.Setup(
                p => p.GetVideoOutputInfo(It.IsAny<uint>(),
                It.IsAny<CancellationToken>())).CallBase();
            mockPipelineController.Setup(p => p.GetListOfInputStreams()).Returns(
                pipeline.Modules.Where(m => m.GetType().IsConstructedGenericType &&
                m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))
                .Select(m => m as IInModule).ToList());

            MenuFactory menuFactory = new MenuFactory(mockSettings.Object,
                boardInfo, mockExternalStorage.Object, RefreshScreen,
                mockDevicePersistantInfo.Object, mockPipelineController.Object,
                mockLowLevel.Object, mockDevice.Object);

            rootMenuPage = menuFactory.GenerateMenu(netInterfaceMonitor);
            currentPage = rootMenuPage;

            Assert.AreEqual(currentPage.ScreenInformation[0], "Main Menu");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Device Info.");

            RefreshScreen();
            Assert.IsTrue(TestDeviceInfo(boardInfo));

            Assert.AreEqual(currentPage.ScreenInformation[0], "Main Menu");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Device Config.");

            Assert.IsTrue(TestNetworkSettings());
            Assert.IsTrue(TestSDIOutSource(boardInfo));
            Assert.IsTrue(TestAudioSettings(boardInfo));
            Assert.IsTrue(TestMaintenanceMenu());
        }

        /// <summary>
        /// The web UI replaces SDI 1's receiver while its stream list is on screen; Enter on a
        /// stream then must not throw on the receiver that is gone.
        /// </summary>
        [TestMethod]
        public void TestSDIOutSourceAfterReceiverReplaced()
        {
            // Decoder board; the walk below assumes its Device Config. page lists Network Settings
            // then SDI Out Source.
            Information? boardInfo = new BoardInformationBuilder(SubSystemID.MonarchEdgeDecoder,
                PinIndex.PinSetupDefault).Information;
            Pipeline? pipeline = null;
            // Unlike the other tests, boardInfo is not checked for null before being used.
            SetupBoardForTesting(boardInfo, out pipeline, out mockLowLevel, out mockSettings,
                out mockDevicePersistantInfo, out mockExternalStorage, out mockDevice);
            // A later Moq setup for the same call replaces the earlier one, so DeepClone now
            // returns a real Settings that holds the same pipeline object the test edits below.
            mockSettings.Setup(s => s.DeepClone()).Returns(new Settings { Pipeline = pipeline });

            Streamer<RTSPSettings> streamer = new Streamer<RTSPSettings>();
            streamer.ModuleID = Guid.NewGuid();
            streamer.Settings.FriendlyName = "Stream1";
            streamer.Settings.StreamSourceAddress = "rtsp://192.168.65.215:3049/S0";
            pipeline.Modules.Add(streamer);

            // No default receiver lookup is done before building the controller; the test takes
            // the receiver later, after the menu is already showing the stream list.
            mockPipelineController = new Mock<PipelineController>(MockBehavior.Strict, pipeline);
            mockPipelineController.Setup(
                p => p.GetVideoOutputInfo(It.IsAny<uint>(),
                It.IsAny<CancellationToken>())).CallBase();
            // A fixed one-item list, independent of the module filter used in the other tests.
            mockPipelineController.Setup(p => p.GetListOfInputStreams()).Returns(
                new List<IInModule>() { streamer });

            MenuFactory menuFactory = new MenuFactory(mockSettings.Object,
                boardInfo, mockExternalStorage.Object, RefreshScreen,
                mockDevicePersistantInfo.Object, mockPipelineController.Object,
                mockLowLevel.Object, mockDevice.Object);
            // The menu is generated while the old receiver is still in the pipeline, so pages
            // built now were created against it.
            rootMenuPage = menuFactory.GenerateMenu(netInterfaceMonitor);
            currentPage = rootMenuPage;

            // Right moves the root to Device Config., Enter opens it, and Right moves to its
            // second item.
            ButtonPressed(InterfaceHardwareID.Button5);
            ButtonPressed(InterfaceHardwareID.Button1);
            ButtonPressed(InterfaceHardwareID.Button5);
            // Confirms the decoder layout puts SDI Out Source directly after Network Settings.
            Assert.AreEqual("SDI Out Source", currentPage.ScreenInformation[1]);
            // Enter opens SDI Out Source, Enter again opens the SDI 1 choice list, and Down
            // selects the only stream.
            ButtonPressed(InterfaceHardwareID.Button1);
            ButtonPressed(InterfaceHardwareID.Button1);
            ButtonPressed(InterfaceHardwareID.Button3);
            // The stream list for SDI 1 is now on screen, which is the moment the receiver is
            // swapped.
            Assert.AreEqual("SDI 1", currentPage.ScreenInformation[0]);
            Assert.AreEqual("Stream1", currentPage.ScreenInformation[1]);

            // Takes the receiver as the first module and its downstream module from Out, the same
            // decoder that the new receiver is wired to below.
            var oldReceiver = (QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsRTSP>)pipeline.Modules.First();
            var decoder = oldReceiver.Out;
            // Disconnects before removing, so the old receiver and the decoder are no longer
            // linked once the module leaves the list.
            pipeline.Disconnect(oldReceiver, decoder);
            pipeline.Modules.Remove(oldReceiver);
            // A fresh receiver object: pages created earlier hold no reference to it.
            var newReceiver = new QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsRTSP>();
            pipeline.Modules.Add(newReceiver);
            // Wires the replacement to the same decoder instance, so the final AreSame check can
            // tell whether the link survives the Enter press.
            pipeline.Connect(newReceiver, decoder);

            // Enter confirms the stream choice with the replaced receiver in place; the test fails
            // if the handler throws.
            ButtonPressed(InterfaceHardwareID.Button1);
            Assert.AreEqual("SDI 1", currentPage.ScreenInformation[0]);
            // Checks by reference that the new receiver still feeds the original decoder after the
            // menu applied the selection.
            Assert.AreSame(decoder, newReceiver.Out);
        }

        /// <summary>
        /// Builds every collaborator a MenuFactory needs for one board. The low-level front end,
        /// device settings, device, persistent info and external storage are strict mocks, so any
        /// member not set up here throws when the menu uses it. It also replaces the static device
        /// instance with the mock, which makes the setups in this method global to the test process
        /// until the next call.
        /// </summary>
        private void SetupBoardForTesting(Information boardInfo, out Pipeline pipeline,
            out Mock<LowLevelFrontEnd> mockLowLevenFrontEnd,
            out Mock<IDeviceSettings> mockDeviceSettgins, out Mock<IDevicePersistentInfo> mockDeviceInfo,
            out Mock<IExternalStorage> mockStorage, out Mock<IDevice> mockIDevice)
        {
            // An out parameter must be assigned on every path; it stays null if no subsystem
            // branch below matches.
            pipeline = null;
            // Single sensor at 55 degrees, which the Device Info. pages later show as "55.0 C
            // (131.0 F)": 55 × 9 / 5 + 32 = 131.
            Thermometer th = new Thermometer()
            {
                Id = 0,
                Name = "QUALETRO",
                Type = SubDeviceType.Unknown,
                Temperature = 55
            };
            // setup mocking a lower level
            mockLowLevenFrontEnd = new(MockBehavior.Strict);
            // No microphone and one analog audio input port at index 0; these values shape the
            // audio menu entries.
            mockLowLevenFrontEnd.SetupGet(l => l.HasMicrophoneInput).Returns(false);
            mockLowLevenFrontEnd.SetupGet(l => l.AnalogAudioInputPortIndices).Returns(new int[1] { 0 });
            // The thermometer read completes at once with success and the one sensor.
            mockLowLevenFrontEnd.Setup(l => l.RetrieveThermometersAsync()).ReturnsAsync(new Tuple<Result, List<Thermometer>>(
                new Result(ResultValue.Success), new List<Thermometer>() { th }));

            // Each subsystem gets its matching default pipeline built from the board's input and
            // output descriptions, and the low-level mock is passed into it, so pipeline
            // construction may also call the setups above.
            if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeDecoder)
            {
                pipeline = DefaultFlexibleDecoderPipeline.Create(
                     boardInfo.InputsInformation, boardInfo.OutputsInformation, mockLowLevenFrontEnd.Object);
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoder10Bit)
            {
                pipeline = DefaultFlexible10BitPipeline.Create(
                    boardInfo.InputsInformation, boardInfo.OutputsInformation, mockLowLevenFrontEnd.Object);
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoder8Bit)
            {
                pipeline = DefaultFlexiblePipeline.Create(
                    boardInfo.InputsInformation, boardInfo.OutputsInformation, mockLowLevenFrontEnd.Object);
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoderDecoder)
            {
                pipeline = DefaultFlexibleEncDecPipeline.Create(
                    boardInfo.InputsInformation, boardInfo.OutputsInformation, mockLowLevenFrontEnd.Object);
            }

            // Fails fast for a subsystem not listed above instead of building a menu over a null
            // pipeline.
            Assert.IsNotNull(pipeline);

            mockDeviceSettgins = new Mock<IDeviceSettings>(MockBehavior.Strict);
            // DeepClone with an argument performs a real clone of the given Settings through the
            // Returns lambda.
            mockDeviceSettgins.Setup(s => s.DeepClone(It.IsAny<Settings>())).Returns(
                (Settings s) => (Settings)s.DeepClone());
            mockDeviceSettgins.Setup(s => s.DeepClone()).Returns(mockSettings.Object);
            // Every menu read of the Pipeline property returns the same instance the test holds,
            // so test edits to it are visible to the menu.
            mockDeviceSettgins.SetupGet(s => s.Pipeline).Returns(pipeline);
            // Each interface takes the board's ID and IPv4 address in manual mode; a new
            // EthernetInterface is built on each property read.
            mockDeviceSettgins.SetupGet(s => s.EthernetInterface1).Returns(
                new EthernetInterface(boardInfo.EthernetInterface1.InterfaceId)
                {
                    IPv4Mode = IPv4Mode.Manual,
                    Ipv4Address = boardInfo.EthernetInterface1.Ipv4Address,
                    Ipv4Gateway = "192.168.0.1",
                    Ipv4NetMask = "255.255.255.255"
                });
            mockDeviceSettgins.SetupGet(s => s.EthernetInterface2).Returns(
                new EthernetInterface(boardInfo.EthernetInterface2.InterfaceId)
                {
                    IPv4Mode = IPv4Mode.Manual,
                    Ipv4Address = boardInfo.EthernetInterface2.Ipv4Address,
                    Ipv4Gateway = "192.168.0.1",
                    Ipv4NetMask = "255.255.255.255"
                });
            // setup Device

            var instanceField = typeof(Device).GetField("instance",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Static);

            mockIDevice = new(MockBehavior.Strict);
            // Writes the mock into Device's private static instance field through reflection; the
            // null target is required for a static field, and the field must exist or GetField
            // returns null and SetValue throws.
            instanceField.SetValue(null, mockIDevice.Object);

            // SetSettingsAsync answers every call with one success result and a Settings sharing
            // the pipeline, so menu pages that save settings see success without touching real
            // hardware.
            Settings settings = new Settings();
            settings.Pipeline = mockDeviceSettgins.Object.Pipeline;
            mockIDevice.Setup(d => d.SetSettingsAsync(It.IsAny<IDeviceSettings>(),
                It.IsAny<SettingsExtraData>(), It.IsAny<string>(), It.IsAny<string>()
                )).ReturnsAsync(
                new Tuple<AggregateResult, Settings>(
                new AggregateResult(new List<Result>() { new Result(
                        ResultValue.Success,"MIG15")
                    }), settings));

            // Setup Persistant info
            mockDeviceInfo = new(MockBehavior.Strict);

            // These three values feed the first Device Info. screens: manufacturer and model
            // joined by a space on one screen, serial number on the next.
            mockDeviceInfo.SetupGet(d => d.Manufacturer).Returns("Matrox");
            mockDeviceInfo.SetupGet(d => d.ModelName).Returns("Monarch EDGE");
            mockDeviceInfo.SetupGet(d => d.SerialNumber).Returns("CC09924");

            mockStorage = new(MockBehavior.Strict);
            // The list is copied, so changes the menu makes to the returned list do not alter
            // boardInfo.StoragesInformation.
            mockStorage.Setup(e => e.GetStorageInfoCache()).Returns(new List<StorageInformation>(boardInfo.StoragesInformation));

        }

        /// <summary>
        /// Starts on the root with Device Info. selected. Enter opens it, then each Right press
        /// advances to the next information screen, read through GetActiveChildInformation. The
        /// middle screens differ by subsystem: both encoders show four inputs, the decoder four SDI
        /// outputs, the encoder/decoder one input and one output. Every path ends on the
        /// temperature screen.
        /// </summary>
        private bool TestDeviceInfo(Information boardInfo)
        {
            // Opens the information page; its first screen shows the vendor and model line and the
            // product variant.
            ButtonPressed(InterfaceHardwareID.Button1);
            Assert.AreEqual(
                "Matrox Monarch EDGE", currentPage.GetActiveChildInformation()[0]);
            // The variant text depends only on the subsystem ID; a board matching none of these
            // branches skips the check.
            if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoder8Bit)
            {
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "8 bit Encoder");
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoder10Bit)
            {
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "10 bit Encoder");
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeDecoder)
            {
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Decoder");
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoderDecoder)
            {
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Encoder/Decoder");
            }

            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Serial Number:");
            Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "CC09924");

            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "LAN1 MAC Address:");
            // Rebuilds the expected MAC text from the 12-character physical address. Capacity 17
            // fits 12 digits plus 5 colons.
            StringBuilder sb = new StringBuilder(boardInfo.EthernetInterface1.PhysicalAddress, 17);
            // Colons are inserted from the right so earlier inserts do not shift later positions:
            // "001122334455" becomes "00:11:22:33:44:55". An address shorter than 10 characters
            // makes Insert(10) throw ArgumentOutOfRangeException.
            sb.Insert(10, ":").Insert(8, ":").Insert(6, ":").Insert(4, ":").Insert(2, ":");
            Assert.AreEqual(currentPage.GetActiveChildInformation()[1], sb.ToString());

            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "LAN2 MAC Address:");
            StringBuilder sb2 = new StringBuilder(boardInfo.EthernetInterface2.PhysicalAddress, 17);
            sb2.Insert(10, ":").Insert(8, ":").Insert(6, ":").Insert(4, ":").Insert(2, ":");
            Assert.AreEqual(currentPage.GetActiveChildInformation()[1], sb2.ToString());

            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "LAN1 IPv4 Address:");
            // An empty or null board address is expected to appear as "Not Connected.".
            Assert.AreEqual(currentPage.GetActiveChildInformation()[1], String.IsNullOrEmpty(
                boardInfo.EthernetInterface1.Ipv4Address) ? "Not Connected." : boardInfo.EthernetInterface1.Ipv4Address);

            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "LAN2 IPv4 Address:");
            Assert.AreEqual(currentPage.GetActiveChildInformation()[1], String.IsNullOrEmpty(
                boardInfo.EthernetInterface2.Ipv4Address) ? "Not Connected." : boardInfo.EthernetInterface2.Ipv4Address);

            ButtonPressed(InterfaceHardwareID.Button5);
            // The resolution text comes from the single VideoInputInfo case, the same for every
            // input because the mock ignores the index.
            if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoder8Bit || boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoder10Bit)
            {
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Input #1:");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "1920x1080@60Hz | No Audio | Disabled.");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Input #2:");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "1920x1080@60Hz | No Audio | Disabled.");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Input #3:");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "1920x1080@60Hz | No Audio | Disabled.");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Input #4:");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "1920x1080@60Hz | No Audio | Disabled.");

                ButtonPressed(InterfaceHardwareID.Button5);
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeDecoder)
            {
                // Decoder outputs report 1080P60 as the output mode through the real
                // GetVideoOutputInfo set up with CallBase.
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "SDI Output 1");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Output Resolution on SDI : 1 is 1080P60");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "SDI Output 2");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Output Resolution on SDI : 2 is 1080P60");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "SDI Output 3");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Output Resolution on SDI : 3 is 1080P60");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "SDI Output 4");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Output Resolution on SDI : 4 is 1080P60");

                ButtonPressed(InterfaceHardwareID.Button5);
            }
            else if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeEncoderDecoder)
            {
                // The encoder/decoder board shows one input and one output screen before
                // temperature.
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Input #1:");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "1920x1080@60Hz | No Audio | Disabled.");

                ButtonPressed(InterfaceHardwareID.Button5);
                Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "SDI Output 1");
                Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "Output Resolution on SDI : 1 is 1080P60");

                ButtonPressed(InterfaceHardwareID.Button5);
            }

            // Reached after the last Right in whichever branch ran.
            Assert.AreEqual(currentPage.GetActiveChildInformation()[0], "Device Temperature:");
            Assert.AreEqual(currentPage.GetActiveChildInformation()[1], "55.0 C (131.0 F)");

            // Right then moves the root cursor from Device Info. to Device Config., which the
            // callers assert next.
            ButtonPressed(InterfaceHardwareID.Button0); // Back to HW settings
            ButtonPressed(InterfaceHardwareID.Button5);
            return true;
        }
        /// <summary>
        /// Starts on the root with Device Config. selected and ends one level up at Device Config.
        /// again after two Menu presses. It enters LAN 1, edits MTU, switches to static addressing,
        /// steps through each address field with Enter, then repeats a shorter walk on LAN 2.
        /// </summary>
        private bool TestNetworkSettings()
        {
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Device Config.");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Network Settings");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Network Settings");
            Assert.AreEqual(currentPage.ScreenInformation[1], "LAN 1");
            // Enter on the DHCP mode line moves straight to the MTU editor, which starts with four
            // zero digits.
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "LAN 1");
            Assert.AreEqual(currentPage.ScreenInformation[1], "DHCP");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "MTU");
            Assert.AreEqual(currentPage.ScreenInformation[1], "0000");

            // Up raises the digit under the cursor, so "0000" becomes "1000".
            ButtonPressed(InterfaceHardwareID.Button2);
            Assert.AreEqual(currentPage.ScreenInformation[1], "1000");

            // Menu leaves the MTU editor, and Down on the mode line switches DHCP to Static, which
            // adds the address editors.
            ButtonPressed(InterfaceHardwareID.Button0);
            ButtonPressed(InterfaceHardwareID.Button3);
            Assert.AreEqual(currentPage.ScreenInformation[1], "Static");
            // With Static selected, Enter visits IP Address, Subnet Address, Gateway Address and
            // DNS Address in order before MTU.
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "IP Address");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Subnet Address");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Gateway Address");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "DNS Address");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "MTU");
            Assert.AreEqual(currentPage.ScreenInformation[1], "0000");

            ButtonPressed(InterfaceHardwareID.Button2);
            Assert.AreEqual(currentPage.ScreenInformation[1], "1000");
            ButtonPressed(InterfaceHardwareID.Button1);

            // Down on the following screen shows the address expected for LAN 1.
            ButtonPressed(InterfaceHardwareID.Button3);
            Assert.AreEqual(currentPage.ScreenInformation[1], "169.254.1.11");
            ButtonPressed(InterfaceHardwareID.Button0);

            // Right moves from LAN 1 to LAN 2 on the Network Settings page.
            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.ScreenInformation[0], "Network Settings");
            Assert.AreEqual(currentPage.ScreenInformation[1], "LAN 2");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "LAN 2");
            Assert.AreEqual(currentPage.ScreenInformation[1], "DHCP");
            // LAN 2 only toggles to Static and checks its address; it does not edit MTU.
            ButtonPressed(InterfaceHardwareID.Button3);

            Assert.AreEqual(currentPage.ScreenInformation[1], "Static");
            ButtonPressed(InterfaceHardwareID.Button3);

            Assert.AreEqual(currentPage.ScreenInformation[1], "169.254.1.12");
            ButtonPressed(InterfaceHardwareID.Button0);

            ButtonPressed(InterfaceHardwareID.Button0); // Back to HW settings

            return true;
        }

        /// <summary>
        /// Counts SDI connectors: outputs for the decoder subsystem, inputs for every other board.
        /// </summary>
        int GetNumberOfSDIConnector(Information boardInfo)
        {
            if (boardInfo.SubsystemID == (uint)SubSystemID.MonarchEdgeDecoder) // Decoder
            {
                return boardInfo.OutputsInformation.Where(o => o.Type == ConnectorsType.Sdi).Count();
            }
            else
            {
                return boardInfo.InputsInformation.Where(o => o.Type == ConnectorsType.Sdi).Count();
            }
        }

        /// <summary>
        /// Starts on Device Config. at the item before Audio Settings. It opens Line Out Source and
        /// presses Down through each choice: one "SDI k" per SDI input, then Analog, then None. Two
        /// Menu presses return to the Device Config. level.
        /// </summary>
        private bool TestAudioSettings(Information boardInfo)
        {
            // The expected number of SDI choices comes from MenuFactory's own count; with zero the
            // loop below is skipped and Analog must be the first choice.
            int sdiCount = MenuFactory.GetNumberOfSDIInputConnector(boardInfo);

            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.ScreenInformation[0], "Device Config.");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Audio Settings");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Audio Settings");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Line Out Source");
            ButtonPressed(InterfaceHardwareID.Button1);

            // SDI 
            for (int k = 1; k <= sdiCount; k++)
            {
                // Each Down press moves the selection from "SDI k" to "SDI k+1", and past the last
                // SDI entry to Analog.
                Assert.AreEqual(currentPage.ScreenInformation[0], "Line Out Source");
                Assert.AreEqual(currentPage.ScreenInformation[1], $"SDI {k}");
                ButtonPressed(InterfaceHardwareID.Button3);
            }
            //Analog
            Assert.AreEqual(currentPage.ScreenInformation[1], "Analog");
            // Down from Analog reaches None, the last choice checked.
            ButtonPressed(InterfaceHardwareID.Button3);

            // None
            Assert.AreEqual(currentPage.ScreenInformation[1], "None");
            ButtonPressed(InterfaceHardwareID.Button0);
            ButtonPressed(InterfaceHardwareID.Button0);

            return true;
        }
        /// <summary>
        /// Starts on Device Config. at the item before SDI Out Source. For each SDI output it opens
        /// the output's source list, expects "(None)" first, moves Down to "Stream1", returns with
        /// Menu and moves Right to the next output. The final Menu leaves the SDI output list.
        /// </summary>
        bool TestSDIOutSource(Information boardInfo)
        {
            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.ScreenInformation[0], "Device Config.");
            Assert.AreEqual(currentPage.ScreenInformation[1], "SDI Out Source");
            ButtonPressed(InterfaceHardwareID.Button1);

            // The loop count comes from the board's SDI outputs, which must match the number of
            // "SDI k" entries the menu shows.
            int connectorCount = boardInfo.OutputsInformation.Where(o => o.Type == ConnectorsType.Sdi).Count();

            for (int k = 1; k <= connectorCount; k++)
            {
                Assert.AreEqual(currentPage.ScreenInformation[0], "SDI Out Source");
                Assert.AreEqual(currentPage.ScreenInformation[1], $"SDI {k}");
                ButtonPressed(InterfaceHardwareID.Button1);

                Assert.AreEqual(currentPage.ScreenInformation[0], $"SDI {k}");
                Assert.AreEqual(currentPage.ScreenInformation[1], "(None)");
                // "Stream1" is the friendly name given to the streamer added by the calling test.
                ButtonPressed(InterfaceHardwareID.Button3);

                Assert.AreEqual(currentPage.ScreenInformation[0], $"SDI {k}");
                Assert.AreEqual(currentPage.ScreenInformation[1], "Stream1");

                // Menu returns from the stream list to the SDI output list, and Right selects the
                // next output.
                ButtonPressed(InterfaceHardwareID.Button0);
                ButtonPressed(InterfaceHardwareID.Button5);

            }
            ButtonPressed(InterfaceHardwareID.Button0); // Back to Dev config
            return true;
        }
        /// <summary>
        /// Starts on Device Config. at the item before Maintenance and visits Reboot, Manage logs
        /// and Factory reset. It only toggles their Yes/No or action choices and leaves each page
        /// with Menu, without confirming with Enter.
        /// </summary>
        private bool TestMaintenanceMenu()
        {
            ButtonPressed(InterfaceHardwareID.Button5);
            Assert.AreEqual(currentPage.ScreenInformation[0], "Device Config.");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Maintenance");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Maintenance");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Reboot");
            // Reboot opens on No; Down switches it to Yes.
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Reboot");
            Assert.AreEqual(currentPage.ScreenInformation[1], "No");
            ButtonPressed(InterfaceHardwareID.Button3);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Reboot");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Yes");
            // Menu leaves Reboot with Yes shown, returning to the Maintenance list at Reboot.
            ButtonPressed(InterfaceHardwareID.Button0);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Maintenance");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Reboot");
            // Left moves the Maintenance list from Reboot to Manage logs.
            ButtonPressed(InterfaceHardwareID.Button4);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Maintenance");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Manage logs");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Manage logs");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Clear logs");
            // Down moves from Clear logs to the USB save action.
            ButtonPressed(InterfaceHardwareID.Button3);

            Assert.AreEqual(currentPage.ScreenInformation[1], "Save on USB 1");
            ButtonPressed(InterfaceHardwareID.Button0);
            // After Menu returns to the Manage logs item, Left moves on to Factory reset.
            ButtonPressed(InterfaceHardwareID.Button4);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Maintenance");
            Assert.AreEqual(currentPage.ScreenInformation[1], "Factory reset");
            ButtonPressed(InterfaceHardwareID.Button1);

            Assert.AreEqual(currentPage.ScreenInformation[0], "Factory reset");
            Assert.AreEqual(currentPage.ScreenInformation[1], "No");
            // Factory reset toggles with Up instead of Down, from No to Yes.
            ButtonPressed(InterfaceHardwareID.Button2);

            Assert.AreEqual(currentPage.ScreenInformation[1], "Yes");
            // The first Menu leaves Factory reset and the second leaves Maintenance.
            ButtonPressed(InterfaceHardwareID.Button0);

            ButtonPressed(InterfaceHardwareID.Button0); // Back to HW settings

            return true;
        }

        /// <summary>
        /// Produces the two LCD lines for currentPage. Pages that show only child information
        /// return their child's lines, with a title child getting a centered second line. Other
        /// pages either return ScreenInformation unchanged or build a "===" title plus a second
        /// line that is an arrowed submenu label, a checkbox option or the raw text.
        /// </summary>
        private string[] FormatMenuStrings()
        {
            if (!currentPage.ShowOnlyChildInformation)
            {
                // When FormatScreenLines is false the page's own strings are returned as is, with
                // no padding or decoration.
                if (currentPage.FormatScreenLines())
                {
                    string[] menuString = { string.Empty, string.Empty };
                    menuString[0] = CenterMenuString();
                    // Pages with submenus get left and right arrows around the item; option pages
                    // get a checkbox prefix.
                    if (currentPage.HasSubMenu())
                    {
                        menuString[1] = FormatSubMenuString();
                    }
                    else
                    {
                        if (currentPage.ShowCheckBoxOption())
                        {
                            menuString[1] = FormatMenuOption();
                        }
                        else
                        {
                            menuString[1] = currentPage.ScreenInformation[1];
                        }
                    }
                    return menuString;
                }
                else
                {
                    // Returns the page's own array, not a copy.
                    return currentPage.ScreenInformation;
                }
            }
            else
            {
                // A title child keeps its first line and centers its second line, the build
                // number.
                if (currentPage.GetCurrentChild() is TitlePage)
                {
                    string[] menuString = { string.Empty, string.Empty };
                    menuString[0] = currentPage.GetActiveChildInformation()[0];
                    menuString[1] = CenterBuildNumber();
                    return menuString;
                }
                else
                    return currentPage.GetActiveChildInformation();
            }
        }

        /// <summary>
        /// Centers the second-line label between "←" at the first column and "→" at the last, 20
        /// characters in all. For "Device Info." (12 characters): paddingLeft = 20 − 2 − 12 = 6,
        /// half is 3, so 3 spaces precede the label; the left arrow makes 16 characters, PadRight
        /// fills to 19 and the right arrow ends at 20.
        /// </summary>
        private string FormatSubMenuString()
        {
            string childString = (string)currentPage.ScreenInformation[1].Clone();
            int childStringLength = childString.Length;
            // The 2 reserves one column for each arrow. A label longer than 18 characters gets no
            // left padding, and the line grows past 20.
            int paddingLeft = lcdSize.Width - 2 - childStringLength;
            int paddingString = paddingLeft / 2;
            // The target width is padding plus label length, so exactly paddingString spaces are
            // added on the left.
            childString = childString.PadLeft(paddingString + childStringLength);
            childString = childString.Insert(0, "←");
            // Pads to width − 1 so the appended arrow lands in the last column.
            childString = childString.PadRight(lcdSize.Width - 1);
            childString += "→";
            return childString;
        }

        /// <summary>
        /// Prefixes the option text with an up/down marker and a checkbox: "⇅[x] " when
        /// IsCurrentOption is true, otherwise "⇅[ ] ". The result is not padded to the LCD width.
        /// </summary>
        private string FormatMenuOption()
        {
            string optionCheckBox = currentPage.IsCurrentOption() ? "x" : " ";
            string formattedString = (string)currentPage.ScreenInformation[1].Clone();
            formattedString = formattedString.Insert(0, "⇅[" + optionCheckBox + "] ");

            return formattedString;
        }

        /// <summary>
        /// Builds a title line such as "==== Main Menu =====": " Main Menu " is 11 characters, (20
        /// − 11) / 2 = 4 '=' on the left and PadRight adds the remaining 5 on the right. Integer
        /// division places any odd extra '=' on the right.
        /// </summary>
        private string CenterMenuString()
        {
            string formattedString = (string)currentPage.ScreenInformation[0].Clone();
            formattedString = " " + formattedString + " ";
            // A title longer than 18 characters makes this value zero or negative; PadLeft then
            // adds nothing and the line ends up wider than 20.
            int paddingLeft = (lcdSize.Width - formattedString.Length) / 2;
            formattedString = formattedString.PadLeft(paddingLeft + formattedString.Length, '=');
            formattedString = formattedString.PadRight(lcdSize.Width, '=');

            return formattedString;
        }
        /// <summary>
        /// Centers the second child line with spaces on the left only; nothing is padded on the
        /// right. A 10-character value gets (20 − 10) / 2 = 5 leading spaces.
        /// </summary>
        private string CenterBuildNumber()
        {
            string formattedString = currentPage.GetActiveChildInformation()[1];
            int paddingLeft = (lcdSize.Width - formattedString.Length) / 2;
            formattedString = formattedString.PadLeft(paddingLeft + formattedString.Length, ' ');
            return formattedString;
        }


        /// <summary>
        /// Supplies the DynamicData rows for the encoder tests: one case, input index 0 with video
        /// present at 1920x1080 and 60/1 frames per second.
        /// </summary>
        private static IEnumerable<object[]> GetVideoInputInfoCases()
        {
            var testCases = new List<object[]>();
            // The unsigned suffix on 0u matters: the row is passed to a uint parameter, and a
            // plain int would not convert.
            testCases.Add(new object[] { 0u, new VideoInputInfo()
            {
                IsVideoPresent = true,
                VideoMode = new VideoMode()
                {
                    FrameSize = new Size()
                    {
                        Width = 1920,
                        Height = 1080
                    },
                    FrameRate = new FrameRate()
                    {
                        Numerator = 60,
                        Denominator = 1,
                    }
                }
            } });
            return testCases;
        }

        /// <summary>
        /// Simulates one front-panel key: the current page handles it and returns the page to show
        /// next, which becomes currentPage. Button0 is Menu, Button1 Enter, Button2 Up, Button3
        /// Down, Button4 Left and Button5 Right. The new page is refreshed or queried for its
        /// cursor, then RefreshScreen prints it.
        /// </summary>
        public void ButtonPressed(InterfaceHardwareID buttonID)
        {
            MenuPage previousPage = currentPage;
            // An ID not listed below leaves currentPage unchanged but still refreshes and redraws
            // it.
            switch (buttonID)
            {
                case InterfaceHardwareID.Button0:
                    currentPage = currentPage.MenuButton();
                    System.Console.Out.WriteLine("Menu button pressed");
                    break;
                case InterfaceHardwareID.Button3:
                    currentPage = currentPage.DownButton();
                    System.Console.Out.WriteLine("Down button pressed");
                    break;
                case InterfaceHardwareID.Button2:
                    currentPage = currentPage.UpButton();
                    System.Console.Out.WriteLine("Up button pressed");
                    break;
                case InterfaceHardwareID.Button4:
                    currentPage = currentPage.LeftButton();
                    System.Console.Out.WriteLine("Left button pressed");
                    break;
                case InterfaceHardwareID.Button5:
                    currentPage = currentPage.RightButton();
                    System.Console.Out.WriteLine("Right button pressed");
                    break;
                case InterfaceHardwareID.Button1:
                    currentPage = currentPage.EnterButton();
                    System.Console.Out.WriteLine("Enter button pressed");
                    break;
                default:
                    break;
            }

            // Static pages reload their information; editing pages are asked for their cursor
            // state instead.
            if (!currentPage.IsInteractive)
            {
                currentPage.RefreshInformation();
            }
            else
            {
                // Starting values for the ref and out arguments; the results are discarded, so
                // this only checks that GetCharacter works on the page now shown.
                char digit = ' ';
                uint digitCursorIndex = 0;
                uint blinkCursorOffset = 0;
                bool isDigitInvertible = false;
                bool isCursorReversed = false;
                bool isBlinkCursorFixed = true;
                currentPage.GetCharacter(ref digit, out digitCursorIndex, out blinkCursorOffset,
                    out isDigitInvertible, out isCursorReversed, out isBlinkCursorFixed);
            }
            // For an interactive page RefreshScreen prints nothing, so only static pages are drawn
            // after a press.
            RefreshScreen();
        }


    }
}
