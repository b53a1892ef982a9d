/*
 * Declares enums for timed screen and computer instructions and for playback state, plus a struct
 * holding one scheduled instruction's settings, with times kept as strings.
 */
namespace Zenrotro
{
    public enum EN_TimingInstruction
    {
        CloseScreen = 0,
        OpenScreen,
        AdjustmentBrightness,

        RestartComputer,
        TurnOffComputer,

        /// <summary>
        /// Holds the value 5, one past the last instruction listed above.
        /// </summary>
        TimingInstructionMax
    }

    public enum PlayStatus
    {
        PLAY_MODEL_PLAYING = 0,  //正在播放
        PLAY_MODEL_PAUSE,        //暂停
        PLAY_MODEL_STOP,         //停止
    }

    public struct ST_InstructionAttribute
    {
        public string Command;
        public string ExecutionTime;
        public string StartTime;
        public string EndTime;
        public string Week;
        public bool is_new;
        public string Data;
        public string UnlimitedDate;

    }
}
