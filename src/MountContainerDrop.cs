/*
 * Empties a mount's pack container into a loot pile when the mount dies. Awake finds the container
 * and the parent Character and subscribes to its death event, and OnDestroy unsubscribes. On
 * death, only the peer that owns the mount's network view spawns the pile. That peer stamps the
 * pile with the mount's owner ID under mountCrateOwnerID and moves the items into it, so
 * Container_Interact_OwnerCheck_Patch then lets only that owner open the pile.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[RequireComponent(typeof(Container))]
	public class MountContainerDrop : MonoBehaviour
	{
		private Character m_character;
		private Container m_container;

		private void Awake()
		{
			m_container = GetComponent<Container>();
			m_character = GetComponentInParent<Character>();

			if (m_character != null)
			{
				m_character.m_onDeath += OnMountDied;
			}
		}

		private void OnDestroy()
		{
			if (m_character != null)
			{
				m_character.m_onDeath -= OnMountDied;
			}
		}

		private void OnMountDied()
		{
			// Only the network owner acts, so one pile is spawned rather than one for each
			// connected peer.
			if (m_character != null && (m_character.GetComponent<ZNetView>()?.IsOwner() ?? false))
			{
				DropAllItemsInCrate();
			}
		}
		public void DropAllItemsInCrate()
		{
			if (m_container == null || m_container.GetInventory() == null || m_container.m_destroyedLootPrefab == null)
				return;
			// An empty pack spawns no pile.
			if (m_container.GetInventory().NrOfItems() == 0)
				return;

			GameObject lootPile = UnityEngine.Object.Instantiate(m_container.m_destroyedLootPrefab, transform.position, transform.rotation);

			ZNetView mountView = m_character.GetComponent<ZNetView>();
			ZNetView pileView = lootPile.GetComponent<ZNetView>();
			if (pileView != null && mountView != null && mountView.GetZDO() != null)
			{
				long originalOwner = mountView.GetZDO().GetLong("mountOwnerID", 0);
				// With no stored owner, the pile gets no owner key and opens for anyone.
				if (originalOwner != 0)
				{
					pileView.GetZDO().Set("mountCrateOwnerID", originalOwner);
				}
			}

			Container pileContainer = lootPile.GetComponent<Container>();
			if (pileContainer != null)
			{
				// MoveAll takes out of the pack what the pile holds, so no item can be taken twice;
				// what was not moved stays in the pack.
				pileContainer.GetInventory().MoveAll(m_container.GetInventory());
			}
		}
	}
}
