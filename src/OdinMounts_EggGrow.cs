/*
 * Hatches a dropped egg item into a mount once its grow time has passed. A repeating timer polls
 * the shared growStart value. Every peer mirrors that value into m_growing and the visuals, while
 * only the network owner starts, resets or completes growth. On hatching, the creature takes its
 * tame state, its level from the item quality, and the crafter's name and ID as its owner. The
 * egg's network object is then destroyed.
 */
using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class OdinMounts_EggGrow : MonoBehaviour, Hoverable
	{
		public GameObject m_grownPrefab;
		public float m_growTime = 2f;
		public bool m_tamed = true;
		public EffectList m_hatchEffect;
		public float m_updateInterval = 2f;

		public GameObject m_growingObject;
		public GameObject m_notGrowingObject;

		private ZNetView m_nview;
		private ItemDrop m_item;
		private bool m_growing;

		private void Awake()
		{
			m_nview = GetComponent<ZNetView>();
			m_item = GetComponent<ItemDrop>();

			if (m_nview.GetZDO() != null)
			{
				// A positive start time means growth is already under way, and 0 means the egg is
				// not growing.
				m_growing = (m_nview.GetZDO().GetFloat("growStart", 0f) > 0f);
			}

			UpdateVisuals();

			InvokeRepeating(nameof(GrowUpdate), m_updateInterval, m_updateInterval);
		}

		private void GrowUpdate()
		{
			if (!m_nview.IsValid())
				return;

			// The stored start time holds on every machine, as another owner may have started or
			// stopped growth since this one woke.
			bool growing = m_nview.GetZDO().GetFloat("growStart", 0f) > 0f;
			if (growing != m_growing)
			{
				m_growing = growing;
				UpdateVisuals();
			}

			if (!m_nview.IsOwner())
				return;

			if (CanGrow())
			{
				// The start time is stamped once from network time, and later ticks reuse it.
				if (!m_growing)
				{
					double time = ZNet.instance.GetTimeSeconds();
					m_nview.GetZDO().Set("growStart", (float)time);
					m_growing = true;

					UpdateVisuals();
				}
				float startTime = m_nview.GetZDO().GetFloat("growStart", 0f);
                // Example: growth started at 1000 with m_growTime 2, so the egg hatches on the
                // first poll after 1002, up to m_updateInterval later.
                if (ZNet.instance.GetTimeSeconds() > startTime + m_growTime)
				{
					Hatch();
				}
			}
			else
			{
				// When the stack grows above one, the start resets to 0, so growth restarts from
				// the beginning once the stack is back to a single egg.
				if (m_growing)
				{
					m_nview.GetZDO().Set("growStart", 0f);
					m_growing = false;

					UpdateVisuals();
				}
			}
		}
		private void UpdateVisuals()
		{
			if (m_growingObject != null)
			{
				m_growingObject.SetActive(m_growing);
			}
			if (m_notGrowingObject != null)
			{
				m_notGrowingObject.SetActive(!m_growing);
			}
		}
		private void Hatch()
		{
			GameObject spawnedMount = UnityEngine.Object.Instantiate(m_grownPrefab, transform.position, transform.rotation);

			Character spawnedChar = spawnedMount.GetComponent<Character>();
			MonsterAI spawnedMonsterAI = spawnedMount.GetComponent<MonsterAI>();

			m_hatchEffect.Create(transform.position, transform.rotation, null, 1f, -1);

			if (spawnedChar != null && spawnedMonsterAI != null)
			{
				spawnedChar.SetTamed(m_tamed);
				// Quality 1 keeps the prefab's default level, and higher quality sets the level to
				// that number.
				if (m_item.m_itemData.m_quality > 1)
					spawnedChar.SetLevel(m_item.m_itemData.m_quality);

				ZNetView mountView = spawnedChar.GetComponent<ZNetView>();
				if (mountView != null && mountView.IsValid())
				{
					// The egg's crafter becomes the owner ID that the ownership patches read.
					long creatorID = m_item.m_itemData.m_crafterID;

					mountView.GetZDO().Set("mountOwnerName", m_item.m_itemData.m_crafterName);
					mountView.GetZDO().Set("mountOwnerID", creatorID);
					Player player = Player.m_localPlayer;
					// Follow is set only on the machine whose local player crafted the egg, and
					// the follow ZDO value is written only if this peer owns the new mount.
					if (player != null && player.GetPlayerID() == creatorID)
					{
						spawnedMonsterAI.SetFollowTarget(player.gameObject);
						if (mountView.IsOwner())
						{
							mountView.GetZDO().Set(ZDOVars.s_follow, player.GetPlayerName());
						}
					}
				}
			}
			m_nview.Destroy();
		}
		/// <summary>
		/// A stack of more than one egg never grows.
		/// </summary>
		private bool CanGrow()
		{
			if (m_item.m_itemData.m_stack > 1)
			{
				return false;
			}
			return true;
		}

		public string GetHoverText()
		{
			if (m_item == null) return "";
			return m_item.GetHoverText();
		}
		public string GetHoverName()
		{
			if (m_item == null) return "";
			return m_item.GetHoverName();
		}
	}
}
