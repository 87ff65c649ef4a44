/*
 * Presents twelve GPIO and relay tally flags and the tally pairing state for binding, and keeps
 * both in step with observer events. GPIO updates arrive as a dictionary keyed by channel number
 * and are copied into one shared bool array. The eight output flags also forward each change to
 * the tally service. Settings updates refresh the remote address, token, live flag and callback
 * address. The register, unregister and live-mode methods call the service and, on success, push a
 * snapshot of these fields back to the settings observer, while an isProcessing flag makes
 * settings updates be ignored during those calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.Extensions.Logging;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
  public class EncoderTallyViewModel : BaseViewModel, IEncoderTallyViewModel
  {
    /// <summary>
    /// Array size: four inputs, four GPIO outputs and four relay outputs.
    /// </summary>
    private const int NumberOfTallys = 12;
    private readonly IInformationObserver informationObserver;
    private readonly ITallyService tallyService;
    private readonly IDeviceService deviceService;
    private readonly ILogger<EncoderTallyViewModel> logger;
    private bool isLiveEnabled;
    private string token;
    private bool isProcessing;
    private string remoteAddress = string.Empty;
    private string callbackAddress = string.Empty;
    private TallyMode selectedTallyMode = TallyMode.Test;
    /// <summary>
    /// Backing store for every Input/Output property: indices 0-3 are inputs, 4-7 are GPIO outputs
    /// and 8-11 are relay outputs.
    /// </summary>
    private bool[] gpioStates = new bool[NumberOfTallys];


    public EncoderTallyViewModel(ISettingsObserver settingsObserver, ITallyService tallyService, IInformationObserver informationObserver, IDeviceService deviceService, ILogger<EncoderTallyViewModel> logger) : base(settingsObserver)
    {
      this.tallyService = tallyService;
      this.deviceService = deviceService;
      this.informationObserver = informationObserver; 
      this.logger = logger;

      // Subscribes first and then primes with the current values, so the properties start filled
      // in rather than waiting for the first event.
      this.informationObserver.GpioInformationChanged += UpdateGPIOStates;
      SettingsObserver.TallySettingsChanged += UpdateTallyState;

      UpdateGPIOStates(this.informationObserver.GpioInformation);
      UpdateTallyState(SettingsObserver.TallySetting);       

      if (SettingsObserver.TallySetting.CallbackAddress == string.Empty)
        CallbackAddress = "https://" + this.informationObserver.Information.EthernetInterface1.Ipv4Address;
      else
        CallbackAddress = SettingsObserver.TallySetting.CallbackAddress;
    }

    /// <summary>
    /// GPIO Inputs
    /// </summary>
    public bool Input1Enabled
    {
      get => gpioStates[0];
      set => SetValue(ref gpioStates[0], value);
    }
    public bool Input2Enabled
    {
      get => gpioStates[1];
      set => SetValue(ref gpioStates[1], value);
    }
    public bool Input3Enabled
    {
      get => gpioStates[2];
      set => SetValue(ref gpioStates[2], value);
    }
    public bool Input4Enabled
    {
      get => gpioStates[3];
      set => SetValue(ref gpioStates[3], value);
    }
    /// <summary>
    /// GPIO Outputs
    /// </summary>
    public bool Output1Enabled
    {
      get => gpioStates[4];
      set
      {
        // Tally service channels are zero-based and offset by four from the array: Output1 sits at
        // index 4 and drives channel 0, and Output8 at index 11 drives channel 7. The service is
        // called only when SetValue returns true, so assigning the current value again sends
        // nothing.
        if (SetValue(ref gpioStates[4], value))
          tallyService.SetState(0, value);
      }
    }
    public bool Output2Enabled
    {
      get => gpioStates[5];
      set
      {
          if (SetValue(ref gpioStates[5], value))
          tallyService.SetState(1, value);
      }
    }
    public bool Output3Enabled
    {
      get => gpioStates[6];
      set
      {
          if (SetValue(ref gpioStates[6], value))
          tallyService.SetState(2, value);
      }
    }
    public bool Output4Enabled
    {
      get => gpioStates[7];
      set
      {
          if (SetValue(ref gpioStates[7], value))
          tallyService.SetState(3, value);
      }
    }
    /// <summary>
    /// Relay Outputs
    /// </summary>
    public bool Output5Enabled
    {
      get => gpioStates[8];
      set
      {
          if (SetValue(ref gpioStates[8], value))
          tallyService.SetState(4, value);
      }
    }
    public bool Output6Enabled
    {
      get => gpioStates[9];
      set
      {
          if (SetValue(ref gpioStates[9], value))
          tallyService.SetState(5, value);
      }
    }
    public bool Output7Enabled
    {
      get => gpioStates[10];
      set
      {
          if (SetValue(ref gpioStates[10], value))
          tallyService.SetState(6, value);
      }
    }
    public bool Output8Enabled
    {
      get => gpioStates[11];
      set
      {
          if (SetValue(ref gpioStates[11], value))
          tallyService.SetState(7, value);
      }
    }

    public bool IsPaired => SettingsObserver.TallySetting.IsEnabled && SettingsObserver.TallySetting.RemoteAddress.StartsWith("https://") && SettingsObserver.TallySetting.CallbackAddress.StartsWith("https://");

    public bool IsLiveEnabled
    {
      get => isLiveEnabled;
      set
      {
        // Routes through SelectedTallyMode so that the tally service is told to switch modes.
        if (SetValue(ref isLiveEnabled, value))
        {
          if (value)
            SelectedTallyMode = TallyMode.Live;
          else
            SelectedTallyMode = TallyMode.Test;
        }
      }
    }

    public string RemoteAddress
    {
      get => remoteAddress;
      set => SetValue(ref remoteAddress, value);
    }
    public string CallbackAddress
    {
      get => callbackAddress;
      set => SetValue(ref callbackAddress, value);
    }

    public TallyMode SelectedTallyMode 
    {
      get
      {
        return selectedTallyMode;
      }
      set
      {
        if (selectedTallyMode != value)
        {
          // Uses the current remoteAddress and token fields, so these must already be set before
          // the mode changes.
          if (value == TallyMode.Live)
            tallyService.EnableLiveMode(remoteAddress, token);
          else
            tallyService.DisableLiveMode(remoteAddress, token);
            
          selectedTallyMode = value;
          // Writes the field rather than IsLiveEnabled so that the two setters do not call each
          // other.
          isLiveEnabled = selectedTallyMode == TallyMode.Live;
          OnPropertyChanged("SelectedTallyMode");
        }
      }
    }

    public async Task<Result> EnableLiveMode()
    {
      // While this is set, UpdateTallyState drops incoming settings so they cannot overwrite the
      // fields mid-call.
      isProcessing = true;
      var result = await tallyService.EnableLiveMode(remoteAddress, token);
      if (result.IsSuccess)
      {
        // Mode is set through the fields rather than SelectedTallyMode, because that setter would
        // call the service a second time.
        selectedTallyMode = TallyMode.Live;
        isLiveEnabled = selectedTallyMode == TallyMode.Live;
        var settings = GetCurrentSettings();
        logger.LogDebug("EnableLiveMode successful " + settings);
        SettingsObserver.UpdateReferenceTallySettings(settings);
      }
      else
        logger.LogDebug("EnableLiveMode failed " + result.Value);

      isProcessing = false;
      return result;
    }

    public async Task<Result> DisableLiveMode()
    {
      isProcessing = true;
      var result = await tallyService.DisableLiveMode(remoteAddress, token);
      if (result.IsSuccess)
      {
        selectedTallyMode = TallyMode.Test;
        isLiveEnabled = selectedTallyMode == TallyMode.Live;
        var settings = GetCurrentSettings();
        logger.LogDebug("DisableLiveMode successful " + settings);
        SettingsObserver.UpdateReferenceTallySettings(settings);
      }
      else
        logger.LogDebug("DisableLiveMode failed " + result.Value);

      isProcessing = false;
      return result;
    }

    /// <summary>
    /// Register with an external app.
    /// </summary>
    public async Task<Result> RegisterTally()
    {
      isProcessing = true;
      // The local token shadows the field and is stored only after the remote side accepts it, so
      // a failed registration keeps the previous token.
      var token = tallyService.Base64Encode(tallyService.TokenGenerator());//generate a new one.
      var result = await tallyService.RegisterTally(remoteAddress, token, callbackAddress);
      logger.LogDebug("Registering " + remoteAddress);
      if (result.IsSuccess)
      {        
        this.token = token;
        var settings = GetCurrentSettings();
        logger.LogDebug("Registration successful " + settings);
        SettingsObserver.UpdateReferenceTallySettings(settings);
      }
      else
        logger.LogDebug("Register failed " + result.Value);

      isProcessing = false;
      return result;
    }

    public async Task<Result> UnregisterTally()
    {
      isProcessing = true;
      logger.LogDebug("Unregistering " + remoteAddress);
      var result = await tallyService.UnregisterTally(remoteAddress, token, callbackAddress);
      if (result.IsSuccess)
      {
        // Clears the token, so later live-mode calls carry an empty token until the next
        // successful registration.
        token = string.Empty;
        var settings = GetCurrentSettings();
        logger.LogDebug("Unregistration successful " + settings);
        SettingsObserver.UpdateReferenceTallySettings(settings);
      }
      else
        logger.LogDebug("Unregister failed " + result.Value);

      isProcessing = false;
      return result;
    }

    public override void Dispose()
    {
      // Detaches both handlers so the observers stop calling into this instance.
      informationObserver.GpioInformationChanged -= UpdateGPIOStates;      
      SettingsObserver.TallySettingsChanged -= UpdateTallyState;
    }

    private void UpdateGPIOStates(Dictionary<uint, bool> tallyStates)
    {
      // An empty dictionary means no data yet. Otherwise every key from 40 through 51 must be
      // present, or the indexer throws KeyNotFoundException.
      if (tallyStates.Count == 0) 
        return;

      // Keys map in order onto the array: 40-43 are inputs, 44-47 are GPIO outputs and 48-51 are
      // relays. Assigning the outputs here also forwards any changed values to the tally service.
      Input1Enabled = tallyStates[40];
      Input2Enabled = tallyStates[41];
      Input3Enabled = tallyStates[42];
      Input4Enabled = tallyStates[43];
      
      Output1Enabled = tallyStates[44];
      Output2Enabled = tallyStates[45];
      Output3Enabled = tallyStates[46];
      Output4Enabled = tallyStates[47];

      Output5Enabled = tallyStates[48];
      Output6Enabled = tallyStates[49];
      Output7Enabled = tallyStates[50];
      Output8Enabled = tallyStates[51];
    }

    private void UpdateTallyState(TallySettings tallySettings)
    {
      if (isProcessing) 
        return;

      // The token is assigned before IsLiveEnabled because setting that property can call the
      // service with remoteAddress and token, and both must already hold the new values.
      RemoteAddress = tallySettings.RemoteAddress;
      token = tallySettings.Token;
      IsLiveEnabled = tallySettings.IsLiveEnabled;
      CallbackAddress = tallySettings.CallbackAddress;
      // Hands the incoming settings back as the reference copy, then raises IsPaired, since it
      // reads those settings directly.
      SettingsObserver.UpdateReferenceTallySettings(tallySettings);
      OnPropertyChanged("IsPaired");
    }

    /// <summary>
    /// Snapshot of the four editable fields, used as the new reference settings after a successful
    /// service call.
    /// </summary>
    private TallySettings GetCurrentSettings()
    {
      return new TallySettings()
      { 
        IsLiveEnabled = isLiveEnabled,
        RemoteAddress = remoteAddress,
        Token = token,
        CallbackAddress = callbackAddress                
      };
    }

  }
}
