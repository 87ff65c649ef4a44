/*
 * Builds a test Pipeline from the port counts registered for a board, and uses it to check
 * DeviceSettingsHelper. PipelineBuilder looks up the board's IOInformation and adds one module per
 * port index for each kind of input and output. It yields null when the lookup or any construction
 * step throws. The tests share instance fields for settings and information, assign a Pipeline to
 * the settings before constructing the helper, and then connect modules to see what
 * GetAnalogOutputSource reports.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using QUALETRO.Device.Menu_Pages;
using QUALETRO.Types;
using System.Linq;
using static QUALETRO.Device.Device;

namespace MenuTest;
public class PipelineBuilder {
	private readonly SubSystemID boardName;
	private readonly PinIndex boardPinIndex;

	/// <summary>
	/// A new Pipeline is built on every read, so two reads return separate objects; despite the
	/// non-nullable type, the value is null when CreatePipeline fails.
	/// </summary>
	public Pipeline Pipeline => CreatePipeline();

	public PipelineBuilder(SubSystemID name, PinIndex PinIndex = 0) {
		this.boardName = name;
		this.boardPinIndex = PinIndex;
	}
	private Pipeline? CreatePipeline() {
		try {
			// The indexer throws if the (board, pin) pair is not registered, and the catch below
			// turns that into a null pipeline.
			BoardInformationBuilder.IOInformation PortInfo = BoardInformationBuilder.BoardInformation[(this.boardName, this.boardPinIndex)];
			Pipeline _pipeline = new Pipeline();
			//Generate VideoCapture and AudioCapture modules
			for (int i = 0; i < PortInfo.VideoInputCount; i++) {
				VideoCapture vidInput = new VideoCapture {
					PortIndex = i
				};

				AudioCapture audioInput = new AudioCapture {
					PortIndex = i
				};
				_pipeline.Modules.Add(vidInput);
				_pipeline.Modules.Add(audioInput);
			}
			//Generate LocalVideoOut and LocalAudioOut modules
			for (int i = 0; i < PortInfo.VideoOutputCount; i++) {
				Decoder.LocalVideoOut vidOutout = new Decoder.LocalVideoOut {
					PortIndex = i
				};
				_pipeline.Modules.Add(vidOutout);
				Decoder.LocalAudioOut audioOut = new Decoder.LocalAudioOut {
					PortIndex = i
				};
				_pipeline.Modules.Add(audioOut);
			}
			//Generate analog audio inputs
			for (int i = 0; i < PortInfo.AnalogAudioInputCount; i++) {
				AnalogAudioCapture analogInput = new AnalogAudioCapture {
					PortIndex = i
				};
				_pipeline.Modules.Add(analogInput);
			}
			//Generate analog audio outputs
			for (int i = 0; i < PortInfo.AnalogAudioOutputCount; i++) {
				AnalogAudioOutput analogOutput = new AnalogAudioOutput {
					PortIndex = i
				};
				_pipeline.Modules.Add(analogOutput);
			}

			return _pipeline;
		} catch (Exception) {
			return null;
		}
	}

}


[TestClass]
public class SettingsHelperTest {
	private Settings testSettings = new Settings();
	private Information testInfo = new Information();
	private DeviceSettingsHelper settingsHelper = default!;

	[TestMethod]
	public void TestSerialNumber() {
		testSettings.FriendlyName = "CC09924";
		testInfo.SerialNumber = "CC09924";
		settingsHelper = new DeviceSettingsHelper(testSettings, testInfo, null, null);
		Assert.AreEqual(settingsHelper.GetSerialNumber(), "CC09924");
	}

	[TestMethod]
	public void TestAnalogOutputSource() {
		Information CC09924 = new BoardInformationBuilder(SubSystemID.MonarchEdgeEncoderDecoder, 0).Information;

		testSettings.Pipeline = new PipelineBuilder(SubSystemID.MonarchEdgeEncoderDecoder, 0).Pipeline;
		Assert.IsNotNull(testSettings.Pipeline);
		settingsHelper = new DeviceSettingsHelper(testSettings, CC09924, null, null);


		// First throws unless the board has at least two analog audio outputs, because PortIndex 1
		// is the second one.
		AnalogAudioOutput? selectedOutput = testSettings.Pipeline.Modules.First(m => m is AnalogAudioOutput && ((AnalogAudioOutput)m).PortIndex == 1) as AnalogAudioOutput;
		Assert.IsNotNull(selectedOutput);

		// Sources are enumerated in the order they were added, so the nth match is expected to map
		// to ConnectorTypeInfo value n: the first gives (ConnectorTypeInfo)0, the second
		// (ConnectorTypeInfo)1.
		var sources = testSettings.Pipeline.Modules.Where(m => m is AudioCapture);
		int sourceValue = 0;
		foreach (IModule module in sources) {
			testSettings.Pipeline.Connect(module, selectedOutput);
			ConnectorTypeInfo source = settingsHelper.GetAnalogOutputSource(ConnectorTypeInfo.XLR);
			Assert.AreEqual(source, (ConnectorTypeInfo)sourceValue++);
			// Disconnecting before the next iteration keeps only one source attached to the output
			// at a time.
			testSettings.Pipeline.Disconnect(module, selectedOutput);
		}
	}

	[TestMethod]
	public void TestAnalogOutputSourceWithInvalidSource() {
		testSettings.Pipeline = new PipelineBuilder(SubSystemID.MonarchEdgeEncoderDecoder, 0).Pipeline;
		Assert.IsNotNull(testSettings.Pipeline);
		settingsHelper = new DeviceSettingsHelper(testSettings, testInfo, null, null);
		ConnectorTypeInfo source = settingsHelper.GetAnalogOutputSource(ConnectorTypeInfo.XLR);
		// With no connection made, the expected result is the last enum value; for an enum of five
		// members that is (ConnectorTypeInfo)4.
		Assert.AreEqual(source, (ConnectorTypeInfo)(Enum.GetValues<ConnectorTypeInfo>().Length - 1));
	}
}
