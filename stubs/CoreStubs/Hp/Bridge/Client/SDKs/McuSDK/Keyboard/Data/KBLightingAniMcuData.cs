// Stand-in for McuSDK v1 keyboard animation record and its byte frame.
using IXVEVO.Omen.Core.UI.Common.Models;

namespace Hp.Bridge.Client.SDKs.McuSDK.Keyboard.Data
{
    /// <summary>
    /// One keyboard animation as the controller takes it: effect, colour assignment, colour count or
    /// theme, up to four colours, speed, intensity and direction, one byte each in that order.
    /// </summary>
    public struct KBLightingAniMcuData
    {
        public const int Length = 22;

        public int Effect;
        public KeyboardLightingConsts.AssigningColors Color;
        public KeyboardLightingConsts.ColorNumbers ColorNumber;
        public KeyboardLightingConsts.KbThemes Theme;
        public byte SingleColorR;
        public byte SingleColorG;
        public byte SingleColorB;
        public byte MultiColorR1;
        public byte MultiColorG1;
        public byte MultiColorB1;
        public byte MultiColorR2;
        public byte MultiColorG2;
        public byte MultiColorB2;
        public byte MultiColorR3;
        public byte MultiColorG3;
        public byte MultiColorB3;
        public byte MultiColorR4;
        public byte MultiColorG4;
        public byte MultiColorB4;
        public KeyboardLightingConsts.LedRunSpeed RunSpeed;
        public int Intensity;
        public KeyboardLightingConsts.Directions Direction;

        public byte[] GetBytes()
        {
            return new byte[]
            {
                (byte)Effect, (byte)Color, (byte)ColorNumber, (byte)Theme,
                SingleColorR, SingleColorG, SingleColorB,
                MultiColorR1, MultiColorG1, MultiColorB1,
                MultiColorR2, MultiColorG2, MultiColorB2,
                MultiColorR3, MultiColorG3, MultiColorB3,
                MultiColorR4, MultiColorG4, MultiColorB4,
                (byte)RunSpeed, (byte)Intensity, (byte)Direction,
            };
        }

        public static KBLightingAniMcuData GetLightingEffectSetting(byte[] data)
        {
            return new KBLightingAniMcuData
            {
                Effect = data[0],
                Color = (KeyboardLightingConsts.AssigningColors)data[1],
                ColorNumber = (KeyboardLightingConsts.ColorNumbers)data[2],
                Theme = (KeyboardLightingConsts.KbThemes)data[3],
                SingleColorR = data[4],
                SingleColorG = data[5],
                SingleColorB = data[6],
                MultiColorR1 = data[7],
                MultiColorG1 = data[8],
                MultiColorB1 = data[9],
                MultiColorR2 = data[10],
                MultiColorG2 = data[11],
                MultiColorB2 = data[12],
                MultiColorR3 = data[13],
                MultiColorG3 = data[14],
                MultiColorB3 = data[15],
                MultiColorR4 = data[16],
                MultiColorG4 = data[17],
                MultiColorB4 = data[18],
                RunSpeed = (KeyboardLightingConsts.LedRunSpeed)data[19],
                Intensity = data[20],
                Direction = (KeyboardLightingConsts.Directions)data[21],
            };
        }
    }
}
