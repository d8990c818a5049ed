// Stand-in for the game: only the classes and members that the plug-in (and the example that plays
// the game's part) uses, each doing the plain thing its name says. Methods that a patch targets
// are never inlined, so their patches always run.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GameNetcodeStuff;
using TMPro;
using Unity.Netcode;
using UnityEngine;

namespace GameNetcodeStuff
{
    public class PlayerControllerB
    {
        public ulong actualClientId;
        public bool isPlayerDead;
        public float cameraYaw;

        /// <summary>One step of mouse input turns the view.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayerLookInput() => cameraYaw += 1f;

        public bool NearOtherPlayers() => false;
    }
}

public class StartOfRound : MonoBehaviour
{
    public static StartOfRound Instance;
    public PlayerControllerB localPlayerController;

    /// <summary>The lobby scene loads: the host's own player joins as client 0.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        Instance = this;
        localPlayerController = new PlayerControllerB();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShipHasLeft() { }
}

public class RoundManager
{
    public static RoundManager Instance = new RoundManager();
    public List<EnemyAI> SpawnedEnemies = new List<EnemyAI>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshEnemiesList() => SpawnedEnemies = Object.FindObjectsOfType<EnemyAI>().ToList();
}

public class EnemyAI : NetworkBehaviour
{
    public bool inKillAnimation;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeOwnershipOfEnemy(ulong newOwnerClientId) => OwnerClientId = newOwnerClientId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeEnemyOwnerServerRpc(ulong clientId) => OwnerClientId = clientId;
}

public class HUDManager
{
    public int shownHealth = 100;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanPlayerScan() => !StartOfRound.Instance.localPlayerController.isPlayerDead;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateHealthUI(int health) => shownHealth = health;
}

public class SoundManager
{
    public bool earsRinging;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEarsRinging() => earsRinging = true;
}

public class TimeOfDay
{
    public int votesForShipToLeaveEarly;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void VoteShipToLeaveEarly() => votesForShipToLeaveEarly++;
}

public class MenuManager
{
    public TMP_InputField lobbyNameInputField = new TMP_InputField();
    public bool hostSettings_LobbyPublic;
    public string hostedLobbyName;

    /// <summary>Hosts the lobby under the name typed into the field.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ConfirmHostButton() => hostedLobbyName = lobbyNameInputField.text;
}

public class GameNetworkManager
{
    public static GameNetworkManager Instance = new GameNetworkManager();
    public int gameVersionNum = 1;
}

// The monsters and members that the compat report looks up; inKillAnimation stands on EnemyAI.
public class RadMechAI : EnemyAI { public LayerMask visibleThreatsMask; public float shootTimer, walkStepTimer; public bool takingStep; }
public class FlowerSnakeEnemy : EnemyAI { public bool leaping; }
public class JesterAI : EnemyAI { }
public class CentipedeAI : EnemyAI { public bool clingingToDeadBody; void RaycastToCeiling() { } }
public class ForestGiantAI : EnemyAI { public bool inEatingPlayerAnimation; }
public class ClaySurgeonAI : EnemyAI { public float beatTimer; }
public class SpringManAI : EnemyAI { public bool hasStopped, stoppingMovement; public float currentAnimSpeed; }
public class MaskedPlayerEnemy : EnemyAI { public bool crouching; void TeleportMaskedEnemyAndSync() { } }
public class NutcrackerEnemyAI : EnemyAI { public bool reloadingGun; }
public class BaboonBirdAI : EnemyAI { void CanGrabScrap() { } void GrabItemAndSync() { } void DropHeldItemAndSync() { } }
public class HoarderBugAI : EnemyAI { void ChooseNestPosition() { } void GrabTargetItemIfClose() { } void DropItemAndCallDropRPC() { } }
public class FlowermanAI : EnemyAI { void DropPlayerBody() { } }
public class DoorLock : NetworkBehaviour { public bool isDoorOpened; }
public class Turret : NetworkBehaviour { void SwitchTurretMode() { } }
