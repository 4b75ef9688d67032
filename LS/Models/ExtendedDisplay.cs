/*
 * Holds a monitor model's specifications as nullable fields, so each value can be unknown. Four
 * checks tell whether any value of a group is known: each is true as soon as one field of its
 * group is not null, so a group with no known value can be told apart. HasPowerData is a method,
 * while the other three are properties.
 */
namespace LS.Models
{
    /// <summary>
    /// The specifications of a monitor model (tblExtendedDisplayUni) that an asset's custom fields link to
    /// (tblAssetCustom.ExtendedDisplayUniId): screen, features, connectivity and power.
    /// </summary>
    public class ExtendedDisplay
    {
        public int ExtendedDisplayUniId;
        public double? SizeInInch;
        public string MaxResolution;
        public string AspectRatio;
        public double? ResponseTimeInMs;
        public string HDType;
        public string DisplayTech;
        public double? RefreshRate;
        public string Panel;
        public double? HeightInCm;
        public double? WidthInCm;
        public double? DiagonalInCm;
        public bool? HasSpeakers;
        public bool? HasCamera;
        public bool? HasUsbHub;
        public string UsbUpstream;
        public int? NrOfUsbUpstream;
        public int? UsbTypeADownstream;
        public int? NrOfVga;
        public int? NrOfDvi;
        public int? NrOfHdmi;
        public string HdmiVersion;
        public int? NumberOfDisplayPorts;
        public string DisplayPortVersion;
        public double? SdrPer1000u;
        public string EnergyClass;
        public double? AverageWattUsage;
        public double? StandByWattUsage;
        public double? MaxWattUsage;
        public double? WattUsageWhenOff;
        public double? WattPowerSave;
        public string AcVoltage;
        public string AcFreqInHz;
        public double? CurrentInA;

        /// <summary>
        /// Example: a model with only RefreshRate 60 known gives true here and false for the other
        /// three groups.
        /// </summary>
        public bool HasScreenData => SizeInInch != null || MaxResolution != null || AspectRatio != null || ResponseTimeInMs != null || HDType != null
            || DisplayTech != null || RefreshRate != null || Panel != null || HeightInCm != null || WidthInCm != null || DiagonalInCm != null;

        public bool HasFeaturesData => HasSpeakers != null || HasCamera != null || HasUsbHub != null;

        /// <summary>
        /// SdrPer1000u counts as connectivity data here, not as power data.
        /// </summary>
        public bool HasConnectivityData => UsbUpstream != null || NrOfUsbUpstream != null || UsbTypeADownstream != null || NrOfVga != null || NrOfDvi != null
            || NrOfHdmi != null || HdmiVersion != null || NumberOfDisplayPorts != null || DisplayPortVersion != null || SdrPer1000u != null;

        /// <summary>
        /// A field added to the model must also be added to the matching check, or a group holding
        /// only that value reads as empty.
        /// </summary>
        public bool HasPowerData()
        {
            return EnergyClass != null || AverageWattUsage != null || StandByWattUsage != null || MaxWattUsage != null || WattUsageWhenOff != null
                || WattPowerSave != null || AcVoltage != null || AcFreqInHz != null || CurrentInA != null;
        }
    }
}
