/*
 * A SlotsBehavior that holds one NGUI button and a method taking a flag for whether the machine is
 * in use. It also overrides Start and defines OnDestroy.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// Simple script for disabling a button completely or only disable its pressable state.
    /// </summary>
    public class ButtonLocker : SlotsBehavior
    {
        /// <summary>
        /// This public field is serialized by Unity, so it is normally assigned in the inspector.
        /// </summary>
        public UIButton button;

        public override void Start()
        {
            base.Start();
            if (stateMachine != null)
            {
                stateMachine.slotMachineModel.MachineUsageChanged += LockAccordingToUsageState;
            }
        }

        /// <summary>
        /// Unity calls this when the component or its GameObject is destroyed.
        /// </summary>
        protected void OnDestroy()
        {
            if (stateMachine != null)
            {
                stateMachine.slotMachineModel.MachineUsageChanged -= LockAccordingToUsageState;
            }
        }

        /// <summary>
        /// The single bool tells the method whether the machine is currently in use.
        /// </summary>
        public void LockAccordingToUsageState(bool machineInUse)
        {
            button.isEnabled = !machineInUse;
        }
    }
}
