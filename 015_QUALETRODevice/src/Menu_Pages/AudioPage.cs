/*
 * Menu page for choosing the source of an analog audio output. Up and down move between child
 * options, skipping any option whose name contains "Analog" when no analog input exists. Applying
 * maps the chosen child's name to a connector type and writes it through the settings helper. The
 * connector type given at construction picks which output is read and written, and the second
 * screen line takes the new child's name whenever the highlight moves.
 */
using QUALETRO.Types;

namespace QUALETRO.Device.Menu_Pages
{
	internal class AudioPage : MenuPage
	{
		private DeviceSettingsHelper settingsHelper = null;
		private ConnectorTypeInfo outputConnectorType = ConnectorTypeInfo.NONE;

		public AudioPage(string name, DeviceSettingsHelper deviceSettingsHelper, RefreshScreenDelegate refreshScreenDelegate, ConnectorTypeInfo connectorType)
			: base(name)
		{
			settingsHelper = deviceSettingsHelper;
			refreshScreen = refreshScreenDelegate;
			outputConnectorType = connectorType;
		}

		#region MenuPage members

		public override MenuPage DownButton()
		{
			// Scans forward from the next child and takes the first available one. The loop ends
			// without a change once the scan comes back to the current child, so with no other
			// available option the highlight stays where it is.
			var child = GetNextChild() as MenuPage;

			for ( ; child != currentChildNode; child = (MenuPage)GetNextChild())
			{
				if (IsOptionAvailable(child))
				{
					currentChildNode = child;
					ScreenInformation[1] = currentChildNode.Name;
					break;
				}
			}

			return this;
		}

		public override MenuPage UpButton()
		{
			// Same scan as DownButton, but moving backwards through the children.
			var child = GetPreviousChild() as MenuPage;

			for ( ; child != currentChildNode; child = GetPreviousChild() as MenuPage)
			{
				if (IsOptionAvailable(child))
				{
					currentChildNode = child;
					ScreenInformation[1] = currentChildNode.Name;
					break;
				}
			}

			return this;
		}

		public override void RefreshInformation()
		{
			// A current option that is still available is kept. Otherwise the highlight moves
			// forward to the next available child, for example off the Analog option once no
			// analog input exists.
			if (IsOptionAvailable(currentChildNode))
			{
				return;
			}

			for (MenuPage node = (MenuPage)GetNextChild(); node != currentChildNode; node = (MenuPage)GetNextChild())
			{
				if (IsOptionAvailable(node))
				{
					currentChildNode = node;
					ScreenInformation[1] = currentChildNode.Name;
					break;
				}
			}
		}

		public override bool ApplyCurrentOption()
		{
			var success = SetAudioSelection();
			if ( ! success)
			{
				DisplayStatusInformation(null);
			}
			return success;
		}

		public override bool IsCurrentOption()
		{
			ConnectorTypeInfo source = ConnectorTypeInfo.NONE;
			if ( ! GetSelectedOption(ref source))
			{
				return false;
			}

			return ( CheckIfAnalogOutputSourceIsSelected(source) );
		}

		#endregion

		#region protected

		protected bool SetAudioSelection()
		{
			ConnectorTypeInfo source = ConnectorTypeInfo.NONE;
			if ( ! GetSelectedOption(ref source))
			{
				return false;
			}

			// The current child must be an AudioSourcePage here or the cast throws; its IsInput
			// flag is passed along with the source.
			var page = (AudioSourcePage)currentChildNode;
			return settingsHelper.SetAnalogOutputSource(source, outputConnectorType, page.IsInput);
		}

		#endregion

		#region private

		private bool GetSelectedOption(ref ConnectorTypeInfo source)
		{
			// Checks run in this order and the first name match wins. A name matching none returns
			// false and leaves source as it was passed in.
			if (currentChildNode.Name.Contains("SDI 1"))
			{
				source = ConnectorTypeInfo.SDI1;
			}
			else if (currentChildNode.Name.Contains("SDI 2"))
			{
				source = ConnectorTypeInfo.SDI2;
			}
			else if (currentChildNode.Name.Contains("SDI 3"))
			{
				source = ConnectorTypeInfo.SDI3;
			}
			else if (currentChildNode.Name.Contains("SDI 4"))
			{
				source = ConnectorTypeInfo.SDI4;
			}
			else if (currentChildNode.Name.Contains("Analog"))
			{
				source = ConnectorTypeInfo.XLR;
			}
			else if (currentChildNode.Name.Contains("None"))
			{
				source = ConnectorTypeInfo.NONE;
			}
			else
			{
				return false;
			}

			return true;
		}

		private bool CheckIfAnalogOutputSourceIsSelected(ConnectorTypeInfo source)
		{
			ConnectorTypeInfo selectedSource = settingsHelper.GetAnalogOutputSource(outputConnectorType);
			if (selectedSource == source)
			{
				return true;
			}

			return false;
		}

		private bool IsOptionAvailable(MenuPage page)
		{
			// The bank index output is ignored; only whether an analog input exists matters.
			if (page.Name.Contains("Analog") &&
				! settingsHelper.DoesAnalogInputExist(out int bankIndex) )
			{
				return false;
			}
			
			return true;
		}

		#endregion
	}
}
