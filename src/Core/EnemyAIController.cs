namespace ControlCompany.Core
{
    /// <summary>
    /// The enemy the host controls; while IsAIControlled is set, the game's own AI drives it again.
    /// </summary>
    public class EnemyAIController
    {
        public EnemyAI EnemyAI { get; }
        public bool IsAIControlled;

        public EnemyAIController(EnemyAI enemyAI)
        {
            EnemyAI = enemyAI;
        }
    }
}
