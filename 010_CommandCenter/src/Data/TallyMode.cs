namespace CommandCenter.Data
{
    /// <summary>
    /// Tally mode of a paired encoder/decoder: test lights only, or live state from the pair.
    /// </summary>
    public enum TallyMode
    {
        Test,
        Live,
    }
}
