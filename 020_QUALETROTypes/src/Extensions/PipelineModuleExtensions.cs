using System.Collections.Generic;

namespace QUALETRO.Types.Extensions
{
	/// <summary>
	/// Adds convenience syntax to IModule implementations when they are need
	/// to support both IModule input and outputs. Saves you the syntax of
	/// casting down to these interface in order to get to Input and Output.
	/// </summary>
	public static class PipelineModuleExtensions
	{
		/// <summary>
		/// Returns a list of modules. If the original module exposes only one
		/// IModule input, that module will be the only item in the returns list.
		/// If the original module exposes multiple IModule inputs, the list will
		/// contain all of these modules.
		/// </summary>
		public static IEnumerable<IModule> Ins( this IModule module )
		{
			// This iterator runs lazily, so the casts happen only when the result is enumerated. A
			// non-null In wins. The IInModules entries are yielded only when In is null or absent.
			// A module with neither interface gives an empty sequence.
			var modules = module as IInModule;
			if ( modules?.In != null )
			{
				yield return modules.In;
			}
			else
			{
				var inModules = module as IInModules;
				if ( inModules?.Ins != null )
				{
					foreach ( var item in inModules.Ins )
					{
						yield return item;
					}
				}
			}
		}

		/// <summary>
		/// Returns a list of modules. If the original module exposes only one
		/// IModule output, that module will be the only item in the returns list.
		/// If the original module exposes multiple IModule output, the list will
		/// contain all of these modules.
		/// </summary>
		public static IEnumerable<IModule> Outs( this IModule module )
		{
			// Mirrors Ins: a non-null Out hides any Outs collection, and a module with neither
			// yields nothing.
			var modules = module as IOutModule;
			if ( modules?.Out != null )
			{
				yield return modules.Out;
			}
			else
			{
				var outModules = module as IOutModules;
				if ( outModules?.Outs != null )
				{
					foreach ( var item in outModules.Outs )
					{
						yield return item;
					}
				}
			}
		}
	}
}
