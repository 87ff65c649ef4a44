using QUALETRO.Types;

namespace Utilities.Device
{
    /// <summary>
    /// Success codes, with the values of the matching ResultValue members.
    /// </summary>
    public enum SuccessValue
    {
        /// <summary>
        /// Nothing needed to change.
        /// </summary>
        SUCCESS_NO_CHANGE = (int)ResultValue.SuccessNoChange
    }
}
