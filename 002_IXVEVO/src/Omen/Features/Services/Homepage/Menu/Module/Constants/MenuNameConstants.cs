/*
 * Groups fixed display strings for the menu. The first class holds gear menu item descriptors
 * under monitor, PC, memory, other, headset, keyboard, mousepad, mouse and speaker headings,
 * followed by the service menu item names. A second class holds identifiers and resource paths for
 * release-notes notifications. All of these are const, so their values are copied into each caller
 * at compile time, and a changed string takes effect only after callers are rebuilt. Identifiers
 * do not always spell out their values, so code that matches on names should use the string, not
 * the identifier.
 */
namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Constants
{
    /// <summary>
    /// Declared internal, so only code in this assembly can use these names, unlike
    /// ReleaseNotesConstants below, which is public.
    /// </summary>
    internal class MenuNameConstants
    {
        #region Gear Menu Item Descriptors

        //Monitors
        public const string OMEN_24 = "OMEN 24";
        public const string OMEN_25I = "OMEN 25I";
        public const string OMEN_27 = "OMEN 27";
        public const string OMEN_27C = "OMEN 27C";
        public const string OMEN_27K = "OMEN 27K";
        public const string OMEN_27Q = "OMEN 27Q";
        public const string OMEN_27QS = "OMEN 27QS";
        public const string OMEN_27S = "OMEN 27S";
        public const string OMEN_27U = "OMEN 27U";
        public const string OMEN_27_IPS = "OMEN 27 IPS";
        public const string OMEN_32C = "OMEN 32C";
        public const string OMEN_32Q = "OMEN 32Q";
        public const string OMEN_34C = "OMEN 34C";
        public const string OMEN_X_25F = "OMEN X 25F";
        public const string OMEN_X_27 = "OMEN X 27";
        public const string OMEN_X_65 = "OMEN X 65";
        /// <summary>
        /// The HP_X_ identifiers hold strings with an IXVEVO X prefix, so the identifier prefix and
        /// the value prefix differ.
        /// </summary>
        public const string HP_X_24C = "IXVEVO X 24C";
        public const string HP_X_24I = "IXVEVO X 24I";
        public const string HP_X_27 = "IXVEVO X 27";
        public const string HP_X_27C = "IXVEVO X 27C";
        public const string HP_X_27Q = "IXVEVO X 27Q";
        public const string HP_X_27QC = "IXVEVO X 27QC";
        public const string HP_X_32 = "IXVEVO X 32";
        public const string HP_X_32C = "IXVEVO X 32C";
        public const string HP_X_34 = "IXVEVO X 34";
        public const string OMEN_TRANSCEND_32 = "OMEN TRANSCEND 32";
        public const string OMEN_27QZ = "OMEN 27QZ";


        //PC
        public const string OMEN_X_DESKTOP = "OMEN X DESKTOP";
        public const string OMEN_X_LAPTOP = "OMEN X LAPTOP";
        public const string OMEN_DESKTOP = "OMEN DESKTOP";
        public const string OMEN_LAPTOP = "OMEN LAPTOP";
        public const string PAVILION_DESKTOP = "PAVILION DESKTOP";
        public const string PAVILION_LAPTOP = "PAVILION LAPTOP";


        //Memory
        public const string FURY_MEMORY = "HYPERX FURX";

        //Others
        public const string LIGHT_SYNC = "LIGHT SYNC";
        public const string OMEN_BROADCAST = "OMEN BROADCAST";
        public const string OMEN_CHASSIS = "OMEN CHASSIS";
        /// <summary>
        /// Only this value is mixed case, while the other descriptors here are upper case, which
        /// matters to any case-sensitive comparison.
        /// </summary>
        public const string DaisyChain = "Daisy Chain";
        public const string GEFORCE = "GEFORCE RTX";


        //Headsets
        public const string HEADSET_FOGHORN = "OMEN BLAST HEADSET";
        /// <summary>
        /// The headset, keyboard and mouse identifiers carry internal names that do not appear in
        /// their string values.
        /// </summary>
        public const string HEADSET_MINDFRAME = "OMEN MINDFRAME";
        public const string HEADSET_PHARAH = "OMEN FREQUENCY WIRELESS";
        public const string HEADSET_SOMBRA = "IXVEVO X1000";
        public const string HEADSET_ZAZU = "MINDFRAME PRIME";

        //Keyboards
        public const string KEYBOARD_OMEN = "OMEN SEQUENCER";
        public const string KEYBOARD_WINSTON = "OMEN SPACER";
        public const string KEYBOARD_WOODY = "OMEN ENCODER";

        //Mousepads
        public const string MOUSEPAD = "OMEN OUTPOST";

        //Mice
        public const string MOUSE_DAFFY = "OMEN VECTOR";
        public const string MOUSE_DRAKE = "OMEN VECTOR ESSENTIAL";
        public const string MOUSE_JOLTEAN = "OMEN VECTOR WIRELESS";
        public const string MOUSE_MCCREE = "OMEN PHOTON";
        public const string MOUSE_OMEN = "OMEN REACTOR";

        //Speaker
        public const string SPEAKER_VIPER = "IXVEVO GAMING SPEAKERS X1000";

        #endregion

        #region Service Menu Item Names


        public const string HOME_PAGE = "HOME";
        public const string FANATICAL = "FANATICAL";
        public const string WEGAME = "WEGAME";
        public const string GAME_STORE = "GAME STORE";
        public const string DEALS = "DEALS";
        /// <summary>
        /// As with FIRMWARE_UPDATE below, the displayed text differs from the identifier:
        /// GAME_LAUNCHER holds MY GAMES.
        /// </summary>
        public const string GAME_LAUNCHER = "MY GAMES";
        public const string IMAGE_GALLERY = "GALLERY";
        public const string SYSTEM_OPTIMIZER = "OPTIMIZER";
        public const string FIRMWARE_UPDATE = "UPDATES";
        public const string OVERLAYS = "OVERLAYS";
        #endregion


    }

    public class ReleaseNotesConstants
    {
        public const string NOTIFICATION_FRIENDLY_ID = "ReleaseNotes";
        public const string TOAST_FILE_ICON = @"toast-icon.png";
        /// <summary>
        /// Relative folder path with a backslash separator, written as a verbatim string so the
        /// backslash is not read as an escape.
        /// </summary>
        public const string RESOURCE_FOLDER = @"Resources\Images";
        public const string NOTIFICATION_ID = "ReleaseNotesUpdateId";
    }
}
