/*
 * Each AES choice is valued at its key length in bytes, with zero meaning none.
 */
namespace QUALETRO.Types;

public enum AES
{
    NoAES = 0,
    AES128 = 16,
    AES192 = 24,
    AES256 = 32
}
