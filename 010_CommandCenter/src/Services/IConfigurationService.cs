using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace CommandCenter.Services
{
    /// <summary>
    /// Keeps the current, preset and user-defined configurations and saves, loads, imports and
    /// exports them.
    /// </summary>
    public interface IConfigurationService<T>
    {
        T CurrentConfiguration { get; set; }
        List<T> Preset { get; set; }
        List<T> UserDefined { get; set; }
        InvalidPropertyForConfiguration InvalidProperties { get; set; }

        void FillConfigurationTypes();
        Task<List<T>> GetDefaultPresetConfigurations();
        Task<List<T>> GetUserDefinedConfigurations();
        Stream Export(T config);
        T Import(Stream fileToImport);
        Task<Result> Load();
        Task<Result> Save(string configName, string configDescription = "");
        Task<Result> Delete(string configName);
    }
}
