namespace QUALETRO.Types
{
    /// <summary>
    /// Predefined values for the most common GPIO configurations provided by XMS. Custom configurations can be set with XMSL_SetGpIoState().
    /// Primarily applies to IOT-1 MK2 models.
    /// </summary>
    public enum PinIndex
    {
        /// <summary>
        /// The values are indexes of preset pin setups, not bit masks.
        /// </summary>
        PinSetupDefault       = 0,
        
        PinSetupTwoTwo        = 1,
        
        PinSetupThreeOne      = 2,
        
        /// <summary>
        /// The GenlockIn setups add a genlock input to the matching TwoTwo or ThreeOne split.
        /// </summary>
        PinSetupThreeOneGenlockIn   = 3,

        PinSetupTwoTwoGenlockIn     = 4,
    }
}
