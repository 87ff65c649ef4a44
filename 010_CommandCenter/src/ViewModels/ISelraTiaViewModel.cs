using System.Threading.Tasks;

using CommandCenter.Data;

using Newtonsoft.Json;

namespace CommandCenter.ViewModels;

/// <summary>
/// View model for the SelraTia container add-on, built on the Docker view model.
/// </summary>
public interface ISelraTiaViewModel : IDockerViewModel
{
    SelraTiaInformation Information { get; set; }
    bool EnableSelraTia { get; set; }
    InvalidPropertyForSelraTia InvalidProperties { get; set; }
    /// <summary>
    /// True while edits differ from the applied state.
    /// </summary>
    bool IsDirty { get; }
    Task<bool> DeleteSelraTiaImages();
    Task<bool> CreateSelraTiaContainer();
    Task<bool> DeleteSelraTiaContainers();
    /// <summary>
    /// Returns false when no image information is available; imageDesc is valid only on true.
    /// </summary>
    bool GetImageInformation(out ImageDescription imageDesc);
    bool IsSelraTiaContainerRunning();
}
