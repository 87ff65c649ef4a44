/*
 * Response body made of a single SettingResult value.
 */
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    public class PanoptoSettingResponse
    {
        public SettingResult Result { get; set; }
    }
}
