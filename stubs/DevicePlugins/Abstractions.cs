// Stand-in for Forms.Plugin.Abstractions (not served here): the timer and keyboard services that
// each platform implements and registers with DependencyService.
using System;

namespace Forms.Plugin.Abstractions
{
    public interface IAdvancedTimer
    {
        void InitTimer(int interval, EventHandler e, bool autoReset);
        void StartTimer();
        void StopTimer();
        bool IsTimerEnabled { get; }
    }

    public interface IKeyboard
    {
        void HideKeyboard();
    }
}
