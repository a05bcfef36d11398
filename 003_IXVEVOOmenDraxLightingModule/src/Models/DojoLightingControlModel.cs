/*
 * Stores the Dojo light bar's lighting settings and exchanges commands with a background process
 * over named pipes. The constructor builds default per-zone data. Only on SonicDojo and
 * SonicDojoCe devices does it also start a pipe server, which hands incoming messages to
 * ReceiveMsg, and create a client for outgoing commands. SetLightBarLighting writes LightingData
 * as JSON to profile storage and then sends a Refresh command through SendLightBarCommand.
 * GetLightBarLightingData reads that JSON back. Incoming CurrentMonitorLedState messages are
 * parsed into an int pair and published as an event.
 */
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Common.Storage;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Media;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Features.Services.Profiles.Common;
using IXVEVO.Omen.Features.Services.Profiles.Common.Storage;
using DeviceEnums = IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    /// <summary>
    /// Defines the <see cref="DojoLightingControlModel" />.
    /// </summary>
    public class DojoLightingControlModel : IDojoLightingControlModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DojoLightingControlModel"/> class.
        /// </summary>
        public DojoLightingControlModel()
        {
            // Replaces the empty list from the field initializer, which runs before this body,
            // with one default entry per LightingZone value.
            _defaultLightZoneDataList = GetLightingZoneData();
            // The pipes exist only on these two device types; on any other device _pipeserver and
            // _pipeclient stay null.
            if (DeviceModel.ThisDevice == DeviceEnums.DeviceType.SonicDojo|| DeviceModel.ThisDevice == DeviceEnums.DeviceType.SonicDojoCe)
            {
                // Appending the session id gives each Windows session its own pipe name.
                // ReceiveMsg is the callback for every message the server receives.
                _pipeserver = new PipeServerV2("IXVEVO.Omen.Background.DojoLighting"+Process.GetCurrentProcess().SessionId,ReceiveMsg);
                _pipeserver.StartServer();
                // The client targets a different name, with a "Bg" suffix, from the server it
                // listens on, so sending and receiving use separate pipes.
                _pipeclient = new PipeClientV2("IXVEVO.Omen.Background.DojoLightingBg"+Process.GetCurrentProcess().SessionId);
            }

        }

        /// <summary>
        /// Defines the _pipeclient.
        /// </summary>
        private readonly PipeClientV2 _pipeclient;
        /// <summary>
        /// Defines the _pipeserver.
        /// </summary>
        private readonly PipeServerV2 _pipeserver;

        /// <summary>
        /// Defines the _storage.
        /// </summary>
        private readonly IStorage _storage = Features.Services.Profiles.Common.ProfileService.ProfileFactory.CreateProfileStorage("DojoLighting");

        /// <summary>
        /// Defines the _globalStorage.
        /// </summary>
        private readonly IStorage _globalStorage = new RegistryStorage("SOFTWARE\\IXVEVO\\OMEN Ally\\SnowballLighting");

        /// <summary>
        /// Defines the _defaultLightZoneDataList.
        /// </summary>
        private readonly List<LightingZoneData> _defaultLightZoneDataList = new List<LightingZoneData>();

        /// <summary>
        /// The GetLightingZoneData.
        /// </summary>
        /// <returns>The <see cref="List{LightingZoneData}"/>.</returns>
        public List<LightingZoneData> GetLightingZoneData()
        {
            // A new list is built on each call, so callers can change the result without touching
            // other copies. An empty LightingZone enum gives an empty list.
            var list = new List<LightingZoneData>();

            foreach (var item in Enum.GetValues(typeof(LightingZone)))
            {
                var data = new LightingZoneData()
                {
                    Zone = (LightingZone) item,
                    Mode = LightingMode.Effect,
                    Brightness = LEDBrightnessLevel.High,
                    LightingSync = true
                };
                // The chained assignment gives Color and DefaultColor the same shared, frozen WPF
                // White brush.
                data.DefaultColor = data.Color = Brushes.White;

                data.Effect = (int) LightingEffect.Breathing;
                // The effect dictionary starts empty; only DefaultEffectList is filled here.
                data.EffectList = new Dictionary<int, LightingAnimationData>();

                // Nine default animations, all at Medium speed. The AudioPulse entry sets
                // AudioPulseMode instead of themes. It and Duet take two custom colors parsed from
                // ARGB hex strings; the others use a single Red.
                data.DefaultEffectList = new List<LightingAnimationData>()
                {
                    new LightingAnimationData()
                    {
                        // This entry matches the Breathing effect chosen above as the zone's
                        // current effect.
                        Effect = (int) LightingEffect.Breathing,
                        Theme = CommonAnimationTheme.Origin,
                        SchemeTheme = CommonAnimationTheme.Origin, 
                        Direction = LedDirections.None,
                        Speed = LedRunSpeed.Medium,         
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.Colorshift,
                        Theme = CommonAnimationTheme.Origin,
                        SchemeTheme = CommonAnimationTheme.Origin,
                        Direction = LedDirections.None,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.Crossfire,
                        Theme = CommonAnimationTheme.Origin,
                        SchemeTheme = CommonAnimationTheme.Origin,
                        Direction = LedDirections.None,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.Power,
                        Theme = CommonAnimationTheme.Scheme,
                        SchemeTheme = CommonAnimationTheme.Scheme,
                        Direction = LedDirections.RightToLeft,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.Waterfall,
                        Theme = CommonAnimationTheme.Origin,
                        SchemeTheme = CommonAnimationTheme.Origin,
                        Direction = LedDirections.None,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.AudioPulse,
                        AudioPulseMode = AudioPulse.AutoMatic,
                        Direction = LedDirections.None,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>
                        {
                            (SolidColorBrush)new BrushConverter().ConvertFromString("#FF0F36FA"),
                            (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFA0FE7")
                        }
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.Static,
                        Theme = CommonAnimationTheme.Origin,
                        SchemeTheme = CommonAnimationTheme.Origin,
                        Direction = LedDirections.None,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int) LightingEffect.Wave,
                        Theme = CommonAnimationTheme.Scheme,
                        SchemeTheme = CommonAnimationTheme.Scheme,
                        Direction = LedDirections.LeftToRight,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{Brushes.Red}
                    },

                    new LightingAnimationData()
                    {
                        Effect = (int)LightingEffect.Duet,
                        Theme = CommonAnimationTheme.Custom4,
                        SchemeTheme = CommonAnimationTheme.Custom4,
                        Direction = LedDirections.RightToLeft,
                        Speed = LedRunSpeed.Medium,
                        CustomColors = new List<SolidColorBrush>{(SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF0000"), (SolidColorBrush)new BrushConverter().ConvertFromString("#FF0000FF")}
                    },
                };

                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// The SetLEDBrightness.
        /// </summary>
        /// <param name="data">The <see cref="LightingZoneData"/>.</param>
        public void SetLEDBrightness(LightingZoneData data)
        {
            // Only saves the value under "Brightness" as an int. Unlike SetLightBarLighting, no
            // command is sent to the background process.
            string keyName = "DojoLighting";
            _storage.SetValue(keyName, "Brightness", (int) data.Brightness);
        }

        /// <summary>
        /// The SetLightBarLighting.
        /// </summary>
        /// <param name="lightingData">The <see cref="LightingData"/>.</param>
        public void SetLightBarLighting(LightingData lightingData)
        {
            // Fire-and-forget: the caller returns at once, and serialization, storage and the
            // command run on the thread pool without being awaited.
            _ = Task.Run(() =>
            {
                string keyName = "DojoLighting";
                string jsonData = JsonConvert.SerializeObject(lightingData);
                _storage.SetValue(keyName, "LightingData", jsonData);
                // The Refresh is sent only after the write, so the background side reads the newly
                // stored data.
                SendLightBarCommand(LightBarActions.Refresh, null);
            });
        }

        /// <summary>
        /// Send Command to BG
        /// </summary>
        /// <param name="command"></param>
        /// <param name="parameter"></param>
        public void SendLightBarCommand(LightBarActions command, object parameter)
        {
            // Each failed check waits one second, so 100 retries allow about 100 seconds for the
            // background server to appear.
            int retry = 100; //total wait about 100 seconds
            // Runs detached, so the caller never waits for the retry loop or the send.
            _ = Task.Run(async () =>
            {
                PerseusRevMsg msgData = new PerseusRevMsg
                {
                    FuncType = (int)command,
                    SendParameter = parameter
                };
                // Polls until the server pipe exists or retries run out. Once retry reaches 0, the
                // loop ends and the message is sent regardless.
                while (!_pipeclient.IsServerExist() && retry > 0)
                {
                    retry--;
                    await Task.Delay(1000);
                    // The logged number is the count left, for example 99 after the first wait.
                    this.LogInfo($"SendLightBarCommand: {command}, retry no {retry}");
                }

                await _pipeclient.SendMsgAsync(msgData);
            });
        }

        /// <summary>
        /// The ReceiveMsg.
        /// </summary>
        /// <param name="msg">The <see cref="object"/>.</param>
        private void ReceiveMsg(object msg)
        {
            PerseusRevMsg revMsg = msg as PerseusRevMsg;
            // FuncType carries the action as an int and is cast back to LightBarActions.
            LightBarActions msgType = (LightBarActions) revMsg.FuncType;
            this.LogInfo($"DojoLighting - ReceiveMsg Command: {msgType}");
            // Only CurrentMonitorLedState is handled; other actions are logged above and otherwise
            // ignored.
            switch (msgType)
            {
                case LightBarActions.CurrentMonitorLedState:

                    // SendParameter is turned into its string form and read as Newtonsoft's Tuple
                    // JSON, for example {"Item1":3,"Item2":5} gives (3, 5).
                    var RGB = JsonConvert.DeserializeObject<Tuple<int, int>>(revMsg.SendParameter.ToString());
                    // Subscribers to the singleton event receive the pair.
                    DojoLightingDataEvent<Tuple<int, int>>.Instance.Publish(RGB);
                    break;
            }
        }

        /// <summary>
        /// Deserialize Data
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        private T DeserializeData<T>(string jsonString)
        {
            // Ignoring nulls and unknown members keeps stored JSON readable when fields are
            // missing or extra. Replace makes stored collections overwrite, not append to, the
            // ones a new object starts with.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };
            return JsonConvert.DeserializeObject<T>(jsonString, settings);
        }

        /// <summary>
        /// Gets Light Bar's Lighting Data
        /// </summary>
        /// <returns></returns>
        public LightingData GetLightBarLightingData(string keyName = "DojoLighting")
        {

            // A fresh LightingData is returned when nothing has been stored under the key.
            LightingData data = new LightingData();
            // The default key matches the one SetLightBarLighting writes to, so without an
            // argument this reads back the last saved data.
            var loadValue = _storage?.GetValue(keyName, "LightingData");

            if (loadValue != null)
            {
                // The stored value is turned back into its string form before being deserialized
                // with the settings above.
                data = this.DeserializeData<LightingData>(loadValue.ToString());
            }

            return data;
        }
    }
}
