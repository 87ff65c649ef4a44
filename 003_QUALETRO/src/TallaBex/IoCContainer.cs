/*
 * Holds one process-wide Autofac container: Initialize must run before Instance is read, a second
 * Initialize throws, and Dispose disposes and clears it so Initialize may run again.
 */
using Autofac;
using System;

namespace TallaBex
{
  internal static class IoCContainer
  {
    #region Public Static Properties
    public static IContainer Instance { get; private set; }
    #endregion

    #region Public Static Methods
    public static void Initialize(IContainer container)
    {
      if (Instance != null)
      {
        throw new InvalidOperationException("Assigning an IoCContainer instance when an instance is already assigned isn't allowed.");
      }

      Instance = container;
    }

    public static void Dispose()
    {
      Instance?.Dispose();
      Instance = null;
    }
    #endregion
  }
}
