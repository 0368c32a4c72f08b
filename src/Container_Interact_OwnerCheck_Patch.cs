/*
 * Harmony prefix on Container.Interact that decides by stored owner ID whether a player may open a
 * container. A container that carries MountContainerDrop is a mount's pack, so it is checked
 * against the parent character's mountOwnerID. Any other container is checked against its own
 * mountCrateOwnerID, which MountContainerDrop writes onto the loot piles it spawns. Returning
 * false skips the game's Interact, so the container stays shut.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[HarmonyPatch(typeof(Container), nameof(Container.Interact))]
	public static class Container_Interact_OwnerCheck_Patch
	{
		private static bool Prefix(Container __instance, Humanoid character)
		{
			Player player = character as Player;
			// A non-player interactor is always refused, and no message is shown.
			if (player == null) return false;
			MountContainerDrop dropScript = __instance.GetComponent<MountContainerDrop>();

			if (dropScript != null)
			{
				Character mountCharacter = __instance.GetComponentInParent<Character>();
				if (mountCharacter == null) return false;

				ZNetView mountView = mountCharacter.GetComponent<ZNetView>();
				if (mountView == null || mountView.GetZDO() == null)
				{
					return false;
				}

				long ownerId = mountView.GetZDO().GetLong("mountOwnerID", 0);
				long playerId = player.GetPlayerID();

				// An owner ID of 0 means no owner was stored, and a pack with no owner is refused
				// to everyone.
				if (ownerId != 0 && ownerId == playerId)
				{
					return true;
				}
				else
				{
					character.Message(MessageHud.MessageType.Center, "You do not own this mount.");
					return false;
				}
			}
			ZNetView selfView = __instance.GetComponent<ZNetView>();

			if (selfView != null && selfView.GetZDO() != null)
			{
				long crateOwnerId = selfView.GetZDO().GetLong("mountCrateOwnerID", 0);

				// A container with no stored owner (0) falls through and opens like a normal
				// container.
				if (crateOwnerId != 0)
				{
					long playerId = player.GetPlayerID();

					if (crateOwnerId == playerId)
					{
						return true;
					}
					else
					{
						character.Message(MessageHud.MessageType.Center, "You do not own this content.");
						return false;
					}
				}
			}
			return true;
		}
	}
}
