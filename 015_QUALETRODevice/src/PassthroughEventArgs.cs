/*
 * Event data about the display seen on a video input: whether passthrough is possible, whether a
 * monitor is present, its manufacturer, model and preferred video mode, and the input port index.
 * All values are set once in the constructor and are read-only from outside.
 */
using QUALETRO.Types;
using System;

namespace QUALETRO.Device
{
	public class PassthroughEventArgs : EventArgs
	{
		public PassthroughEventArgs(bool isPassthroughCapable, bool monitorIsPresent, string manufacturer, string model,
			VideoMode preferredMode, int videoInPortIndex)
		{
			IsPassthroughCapable = isPassthroughCapable;
			MonitorIsPresent = monitorIsPresent;
			Manufacturer = manufacturer;
			Model = model;
			PreferredMode = preferredMode;
			VideoInPortIndex = videoInPortIndex;
		}

		public bool IsPassthroughCapable { get; private set; }

		public bool MonitorIsPresent { get; private set; }

		public string Manufacturer { get; private set; }

		public string Model { get; private set; }

		public VideoMode PreferredMode { get; private set; }

		public int VideoInPortIndex { get; private set; }
	}
}
