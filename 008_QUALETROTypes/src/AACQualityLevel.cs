/*
 * Numbers AAC quality levels; LevelUnknown is -1 and the named levels run from 3.
 */
namespace QUALETRO.Types;

public enum AACQualityLevel
{
    Level0 = 0,

    Level1 = 1,

    Level2 = 2,

    LevelUnknown = -1,
    High = 3,
    MediumHigh = 4,
    MediumLow = 5,
    Low = 6,
}
