using UnityEngine;
using UnityEngine.InputSystem;

namespace ControlCompany.Core.UI
{
    /// <summary>
    /// The host's controls: F8 steps control through the round's enemies and back to the host; F9
    /// hands the controlled enemy to its own AI and back.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        void Update()
        {
            if (Keyboard.current[Key.F8].wasPressedThisFrame)
                ControlCenter.Instance.SwitchControl();

            EnemyAIController controlled = ControlCenter.Instance.CurrentControlledEnemy;
            if (Keyboard.current[Key.F9].wasPressedThisFrame && controlled != null)
            {
                controlled.IsAIControlled = !controlled.IsAIControlled;
                ControlCompanyPlugin.Instance.logger.LogInfo($"Enemy {controlled.EnemyAI.name} is now {(controlled.IsAIControlled ? "AI" : "host")} controlled.");
            }
        }
    }
}
