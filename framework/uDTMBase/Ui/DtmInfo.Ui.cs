using System;

namespace uDTMBase.Common
{
    /// <summary>
    /// What the DTM's user interfaces read about the DTM: language, vendor, date, description,
    /// data folder, the frame's user, and the DTM's state and data set state.
    /// </summary>
    public partial class DtmInfo
    {
        /// <summary>
        /// The frame's language as a Windows LCID (e.g. 1033 for en-US).
        /// </summary>
        public int LanguageID { get; set; }

        /// <summary>
        /// The DTM's vendor.
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        /// The DTM's release date.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// The description (tag descriptor) of the device instance.
        /// </summary>
        public string Descriptor { get; set; }

        /// <summary>
        /// The DTM's data folder; the device packages lie under its "Package" folder.
        /// </summary>
        public string AppDataPath { get; set; }

        /// <summary>
        /// The frame's current user.
        /// </summary>
        public DtmUserInfo UserInfo { get; set; }

        /// <summary>
        /// The DTM's state in the FDT state machine.
        /// </summary>
        public DTMState StateMachine { get; set; }

        /// <summary>
        /// The state of the DTM's data set, one of the <see cref="Common.DtmDataState"/> names.
        /// </summary>
        public string DtmDataState { get; set; }
    }

    /// <summary>
    /// The frame's user as the frame hands it to the DTM.
    /// </summary>
    public class DtmUserInfo
    {
        /// <summary>
        /// The FDT user information.
        /// </summary>
        public FDTUserInformation FDTUserInformation { get; set; }
    }

    /// <summary>
    /// The FDT user information: the user's level.
    /// </summary>
    public class FDTUserInformation
    {
        /// <summary>
        /// The user's level (role).
        /// </summary>
        public UserLevel UserLevel { get; set; }
    }

    /// <summary>
    /// The FDT user levels, named as the FDT schema names them.
    /// </summary>
    public enum UserLevel
    {
        /// <summary>Reads only.</summary>
        observer,
        /// <summary>Operates the device.</summary>
        @operator,
        /// <summary>Maintains the device.</summary>
        maintenance,
        /// <summary>Plans and configures the device.</summary>
        planningEngineer,
        /// <summary>All rights.</summary>
        Administrator
    }

    /// <summary>
    /// The states of the FDT DTM state machine; STM0 to STM9 and their names.
    /// </summary>
    public enum DTMState
    {
        /// <summary>Not yet created.</summary>
        STM0 = 0,
        /// <summary>Not yet created.</summary>
        Default = STM0,
        /// <summary>Created.</summary>
        STM1 = 1,
        /// <summary>Created.</summary>
        Instantiated = STM1,
        /// <summary>Initialized by the frame.</summary>
        STM2 = 2,
        /// <summary>Initialized by the frame.</summary>
        Initialized = STM2,
        /// <summary>Configured.</summary>
        STM3 = 3,
        /// <summary>Configured.</summary>
        Configured = STM3,
        /// <summary>Commissioned.</summary>
        STM4 = 4,
        /// <summary>Commissioned.</summary>
        Commissioned = STM4,
        /// <summary>Parameterized.</summary>
        STM5 = 5,
        /// <summary>Parameterized.</summary>
        Parameterized = STM5,
        /// <summary>Asleep.</summary>
        STM6 = 6,
        /// <summary>Asleep.</summary>
        Sleep = STM6,
        /// <summary>Connecting to the device.</summary>
        STM7 = 7,
        /// <summary>Connecting to the device.</summary>
        Connecting = STM7,
        /// <summary>Disconnecting from the device.</summary>
        STM8 = 8,
        /// <summary>Disconnecting from the device.</summary>
        Disconnecting = STM8,
        /// <summary>Connected to the device.</summary>
        STM9 = 9,
        /// <summary>Connected to the device.</summary>
        Connected = STM9
    }

    /// <summary>
    /// The names of the data set states (FDT dtmDataState).
    /// </summary>
    public static class DtmDataState
    {
        /// <summary>All data loaded.</summary>
        public const string AllDataLoaded = "allDataLoaded";
    }
}
