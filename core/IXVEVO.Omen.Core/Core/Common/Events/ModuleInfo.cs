namespace IXVEVO.Omen.Core.Common.Events
{
    /// <summary>
    /// The module (view) the hub moves to, with the menu entry that asked for it.
    /// </summary>
    public class ModuleInfo
    {
        public ModuleInfo(string controlName, string menuName, bool loginRequired = false, bool canToggleSubMenu = false)
        {
            ControlName = controlName;
            MenuName = menuName;
            LoginRequired = loginRequired;
            CanToggleSubMenu = canToggleSubMenu;
        }

        public string ControlName { get; }
        public string MenuName { get; }
        public bool LoginRequired { get; }
        public bool CanToggleSubMenu { get; }
    }
}
