/*
 * Menu option for one audio source, recording whether that source is an input.
 */
namespace QUALETRO.Device.Menu_Pages
{
	internal class AudioSourcePage : MenuPage
	{
		public bool IsInput { get; private set; }

		public AudioSourcePage(string name, bool isInput) : base(name)
		{
			IsInput = isInput;
		}
	}
}
