/*
 * Audio pulse commands numbered from one; zero matches no member.
 */
namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    public enum AudioPulseActionType
    {
        PlayAudioPulseEffect = 1,
        StopAudioPulseEffect,
        StopAudioMainProcessEffect,
    }
}
