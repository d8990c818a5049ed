/*
 * Holds Unity layer lookups resolved by name: a table of every named layer, and, for each layer
 * the mod uses, its name, its index and a one-layer mask. All values are static fields filled when
 * the class is first used, so they reflect the layer setup loaded at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ControlCompany.Core
{
    internal static class Constants
    {
        /// <summary>
        /// Walks all 32 Unity layer slots and keeps only those that have a name, mapping index to
        /// name; unnamed slots are left out, so the keys can skip numbers.
        /// </summary>
        public static Dictionary<int, string> ALL_LAYERS_DICT = Enumerable.Range(0, 32).Where(index => !string.IsNullOrEmpty(LayerMask.LayerToName(index))).ToDictionary(index => index, index => LayerMask.LayerToName(index));

        //layers and masks
        public static string PLAYER_LOS_LAYERNAME = "LineOfSight"; public static int PLAYER_LOS_LAYERINDEX = LayerMask.NameToLayer(PLAYER_LOS_LAYERNAME); public static LayerMask PLAYER_LOS_LAYERMASK = LayerMask.GetMask(PLAYER_LOS_LAYERNAME);
        /// <summary>
        /// Each line keeps one layer's name, its index from NameToLayer and a mask from GetMask; a
        /// layer at index 3 yields mask 1 &lt;&lt; 3 = 8. A name the project lacks gives index -1.
        /// </summary>
        public static string PLAYER_LAYERNAME = "Player"; public static int PLAYER_LAYERINDEX = LayerMask.NameToLayer(PLAYER_LAYERNAME); public static LayerMask PLAYER_LAYERMASK = LayerMask.GetMask(PLAYER_LAYERNAME);
        public static string PLAYER_VISOR_LAYERNAME = "HelmetVisor"; public static int PLAYER_VISOR_LAYERINDEX = LayerMask.NameToLayer(PLAYER_VISOR_LAYERNAME); public static LayerMask PLAYER_VISOR_LAYERMASK = LayerMask.GetMask(PLAYER_VISOR_LAYERNAME);
        public static string ITERACTABLE_OBJ_LAYERNAME = "InteractableObject"; public static int ITERACTABLE_OBJ_LAYERINDEX = LayerMask.NameToLayer(ITERACTABLE_OBJ_LAYERNAME); public static LayerMask ITERACTABLE_OBJ_LAYERMASK = LayerMask.GetMask(ITERACTABLE_OBJ_LAYERNAME);
        public static string PROPS_OBJ_LAYERNAME = "Props"; public static int PROPS_OBJ_LAYERINDEX = LayerMask.NameToLayer(PROPS_OBJ_LAYERNAME); public static LayerMask PROPS_LAYERMASK = LayerMask.GetMask(PROPS_OBJ_LAYERNAME);
        public static string ENEMIES_OBJ_LAYERNAME = "Enemies"; public static int ENEMIES_OBJ_LAYERINDEX = LayerMask.NameToLayer(ENEMIES_OBJ_LAYERNAME); public static LayerMask ENEMIES_LAYERMASK = LayerMask.GetMask(ENEMIES_OBJ_LAYERNAME);
        public static string PLAYER_RAGDOLL_LAYERNAME = "PlayerRagdoll"; public static int PLAYER_RAGDOLL_LAYERINDEX = LayerMask.NameToLayer(PLAYER_RAGDOLL_LAYERNAME); public static LayerMask PLAYER_RAGDOLL_LAYERMASK = LayerMask.GetMask(PLAYER_RAGDOLL_LAYERNAME);
        public static string PHYSICS_OBJECT_LAYERNAME = "PhysicsObject"; public static int PHYSICS_OBJECT_LAYERINDEX = LayerMask.NameToLayer(PHYSICS_OBJECT_LAYERNAME); public static LayerMask PHYSICS_OBJECT_LAYERMASK = LayerMask.GetMask(PHYSICS_OBJECT_LAYERNAME);

    }
}
