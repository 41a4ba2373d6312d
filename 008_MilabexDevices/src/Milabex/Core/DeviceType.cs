/*
 * Identifies instrument types, each tagged with a DescriptionAttribute holding a display name.
 * Numbers are grouped by family in the 0s, 100s, 200s, 300s, 400s and 500s, and Image is 9999.
 * Unknown is 0, so it is the default value of an unset DeviceType.
 */
using System.ComponentModel;

namespace Milabex.Core
{
    public enum DeviceType
    {
        [Description("Unknown")]
        Unknown = 0,

        /// <summary>
        /// Description text is reachable only through reflection; Enum.ToString still returns the
        /// member name, for example Floormap3D rather than "Floormap 3D".
        /// </summary>
        [Description("Floormap 3D")]
        Floormap3D = 1,

        [Description("Floormap 3Di")]
        Floormap3Di = 2,

        [Description("Floormap VS2i")]
        FloormapVS2i = 3,

        [Description("FloormapX")]
        FloormapX = 4,

        [Description("Unify CSV")]
        UnifyCSV = 5,

        [Description("SIMS")]
        SIMS = 6,

        [Description("MFL 2000")]
        MFL2000 = 100,

        [Description("MFLi 3000")]
        MFLi3000 = 101,

        [Description("PipeScan")]
        PipeScan = 102,

        [Description("RMS")]
        RMS = 200,

        [Description("RMS Arc")]
        RMSARC = 201,

        [Description("RScan")]
        RScan = 300,

        [Description("Scorpion")]
        Scorpion = 301,

        [Description("ThetaScan")]
        ThetaScan = 302,

        [Description("Olympus OminScan")]
        OlympusOmniScan = 400,

        [Description("Spg")]
        Spg = 500,

        [Description("Image")]
        Image = 9999
    }
}
