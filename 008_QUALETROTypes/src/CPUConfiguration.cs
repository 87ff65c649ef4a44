/*
 * Chooses local CPU, external CPU or both; the values count from zero.
 */
namespace QUALETRO.Types;

public enum CPUConfiguration
{
    LocalCPUOnly,
    LocalCPUWithExternalCPU,
    ExternalCPUOnly,
}
