namespace ATSIICore.Measurement.Capricorn
{
    /// <summary>
    /// Optics of the measuring instrument; only a parameter type here.
    /// </summary>
    public interface IInstrumentOpticsType
    {
    }
}
