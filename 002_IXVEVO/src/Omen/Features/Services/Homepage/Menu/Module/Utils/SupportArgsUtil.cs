/*
 * Builds the Prism DialogParameters that hand support page controls to a dialog, keyed by
 * localized page-tag strings. The three controls live in static fields. Each is created on first
 * need and then reused by every later call, so all dialogs opened through GetParams share the same
 * view objects. Whether the My Product page is included depends on the SupportEventArgs passed in.
 * The Videos and About pages are added on every call.
 */
using Prism.Services.Dialogs;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Features.Services.Supports.Module.Events;
using IXVEVO.Omen.Features.Services.Supports.Module.Properties;
using IXVEVO.Omen.Features.Services.Supports.Module.Views;


namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils
{
    public static class SupportArgsUtil
    {
        /// <summary>
        /// Stays null until a call arrives with IsNeedToShowSupport set, since only that path
        /// creates it.
        /// </summary>
        private static SupportInfoControl _platformControl;
        private static VideoControl _videoControl;
        private static AboutControl _aboutControl;
        public static DialogParameters GetParams(SupportEventArgs supportData)
        {
            var param = new DialogParameters();

            IsAnyOMEnDisplayAttached();
            // When this is false the result holds just two entries, Videos and About.
            if (supportData.IsNeedToShowSupport)
            {
                if (_platformControl == null)
                {
                    _platformControl = new SupportInfoControl();
                }
                // Keys are resource strings, so the dialog must look pages up by the same
                // localized tags. Each call starts from a new parameter set, so keys never
                // collide.
                param.Add(Resources.Text_SubPageTag_MyProduct, _platformControl);
            }

            if (_videoControl == null)
            {
                _videoControl = new VideoControl();
            }
            param.Add(Resources.Text_SubPageTag_Videos, _videoControl);

            if (_aboutControl == null)
            {
                _aboutControl = new AboutControl();
            }
            param.Add(Resources.Text_SubPageTag_About, _aboutControl);

            return param;
        }
        /// <summary>
        /// The |= operator on bools does not short-circuit, so every listed monitor type is queried
        /// even after a match. The result is true if any one of them is attached.
        /// </summary>
        private static bool IsAnyOMEnDisplayAttached()
        {
            var retVal = false;

            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.OmenOledMonitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.OmenOledMonitor2);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X25_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X27_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X25F_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_M32f_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_M32_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_E24m_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_E24i_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_OMEN_27_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_OMEN_27u_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_M22f_Hubble_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_M22f_Skynet_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_OMEN_25_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_OMEN_25_Qhd_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_OMEN_27_QHD_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_OMEN_Mindframe_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_V25_Value_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_V27_Value_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X27u_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X34_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X27QHD_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X40Q_Gaming_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_X32QHD_Gaming_Montior);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_M24h_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_E27m_Monitor);
            retVal |= DeviceModel.Instance.IsAccessoryAttached(AccessoryEnums.AccessoryType.HP_M27qf_Hubble_Monitor);

            return retVal;
        }
    }
}
