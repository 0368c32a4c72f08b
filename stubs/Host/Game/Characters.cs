// Stand-in for the game's characters, players, taming, creature AI and saddles: plain state, no physics
// or animation. Only the members OdinMounts and its library replacements call, and the game's own calls
// between them (a saddle starts doodad control; each frame the local player's input reaches SetControls,
// which while riding hands the move to the saddle).
using System;
using System.Collections.Generic;
using UnityEngine;

public class Character : MonoBehaviour
{
	public string m_name = "";
	public float m_health = 10f;
	public int m_level = 1;
	public Action m_onDeath;

	// What the controls asked of the character this frame.
	public Vector3 m_moveDir;
	public Vector3 m_lookDir;
	public bool m_run;
	public bool m_blocking;
	public bool m_crouching;
	public int m_jumps;
	public string m_lastMessage;

	private ZNetView m_nview;
	private bool m_inAir;
	private bool m_flying;

	protected virtual void Awake() => m_nview = GetComponent<ZNetView>();

	/// <summary>No physics: a jump leaves the ground until the next frame.</summary>
	public virtual void Update() => m_inAir = false;

	public void Message(MessageHud.MessageType type, string msg) => m_lastMessage = msg;

	public void SetTamed(bool tamed) => m_nview.GetZDO().Set("tamed", tamed);
	public bool IsTamed() => m_nview.IsValid() && m_nview.GetZDO().GetBool("tamed");

	public void SetLevel(int level) => m_level = level;

	public bool IsOnGround() => !m_inAir && !m_flying;
	public bool IsFlying() => m_flying;
	public void TakeOff() => m_flying = true;
	public void Land() => m_flying = false;

	public void Jump(bool force = false)
	{
		m_jumps++;
		m_inAir = true;
	}

	public void SetCrouch(bool crouch) => m_crouching = crouch;

	public virtual bool InAttack() => false;

	/// <summary>The character dies: those listening to m_onDeath hear it, then it is gone.</summary>
	public void OnDeath()
	{
		m_onDeath?.Invoke();
		m_nview.Destroy();
	}
}

public class Humanoid : Character
{
	public GameObject[] m_defaultItems = new GameObject[0];
	public ItemDrop.ItemData m_rightItem;

	private readonly Inventory m_inventory = new Inventory();
	private bool m_attacking;

	/// <summary>No animation: an attack lasts until the next frame.</summary>
	public override void Update()
	{
		base.Update();
		m_attacking = false;
	}

	public Inventory GetInventory() => m_inventory;

	public bool StartAttack(Character target, bool secondaryAttack)
	{
		m_attacking = true;
		return true;
	}

	public override bool InAttack() => m_attacking;
}

public class Player : Humanoid
{
	public static Player m_localPlayer;

	private long m_playerID;
	private string m_playerName = "";
	private IDoodadController m_doodadController;

	/// <summary>
	/// On the local player, the frame's input becomes the controls, as the game's player controller
	/// does.
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (this != m_localPlayer || !TakeInput())
		{
			return;
		}
		var move = new Vector3(Axis("Right", "Left"), 0f, Axis("Forward", "Backward"));
		SetControls(move, ZInput.GetButtonDown("Attack"), ZInput.GetButton("Attack"), ZInput.GetButtonDown("SecondaryAttack"),
			ZInput.GetButton("SecondaryAttack"), ZInput.GetButtonDown("Block"), ZInput.GetButton("Block"), ZInput.GetButtonDown("Jump"),
			ZInput.GetButton("Crouch"), ZInput.GetButton("Run"), false);
	}

	private static float Axis(string positive, string negative)
		=> (ZInput.GetButton(positive) ? 1f : 0f) - (ZInput.GetButton(negative) ? 1f : 0f);

	public void SetControls(Vector3 movedir, bool attack, bool attackHold, bool secondaryAttack, bool secondaryAttackHold,
		bool block, bool blockHold, bool jump, bool crouch, bool run, bool autoRun, bool dodge = false)
	{
		if (m_doodadController != null)
		{
			m_doodadController.ApplyControlls(movedir, m_lookDir, run, autoRun, blockHold);
		}
		else
		{
			m_moveDir = movedir;
			m_run = run;
		}
		if (attack || secondaryAttack)
		{
			StartAttack(null, secondaryAttack);
		}
		if (jump)
		{
			Jump();
		}
		SetCrouch(crouch);
	}

	public void SetPlayerID(long playerID, string name)
	{
		m_playerID = playerID;
		m_playerName = name;
	}

	public long GetPlayerID() => m_playerID;
	public string GetPlayerName() => m_playerName;

	public void StartDoodadControl(IDoodadController shipControl) => m_doodadController = shipControl;
	public void StopDoodadControl() => m_doodadController = null;
	public IDoodadController GetDoodadController() => m_doodadController;
	public bool IsRiding() => m_doodadController is Sadle;
	public bool TakeInput() => !Menu.IsVisible();
}

public interface IDoodadController
{
	void ApplyControlls(Vector3 moveDir, Vector3 lookDir, bool run, bool autoRun, bool block);
	Component GetControlledComponent();
}

/// <summary>The saddle on a tamed creature: using it rides the creature.</summary>
public class Sadle : MonoBehaviour, IDoodadController
{
	public MonsterAI m_monsterAI;

	private Character m_character;

	private void Awake()
	{
		m_character = GetComponentInParent<Character>();
		m_monsterAI = GetComponentInParent<MonsterAI>();
	}

	public bool Interact(Humanoid character, bool hold, bool alt)
	{
		(character as Player)?.StartDoodadControl(this);
		return true;
	}

	public Character GetCharacter() => m_character;
	public Component GetControlledComponent() => m_character;

	/// <summary>The creature takes the move and turns to face the look direction.</summary>
	public void ApplyControlls(Vector3 moveDir, Vector3 lookDir, bool run, bool autoRun, bool block)
	{
		m_character.m_moveDir = moveDir;
		m_character.m_lookDir = lookDir;
		m_character.m_run = run;
		m_character.m_blocking = block;
		if (lookDir.x != 0f || lookDir.z != 0f)
		{
			m_character.transform.rotation = Quaternion.LookRotation(lookDir);
		}
	}
}

public class Tameable : MonoBehaviour
{
	public Sadle m_saddle;
	public Character m_character;

	public void Awake() => m_character = GetComponent<Character>();

	/// <summary>Commands a tamed creature: follow the user, or stay if it already follows.</summary>
	public bool Interact(Humanoid user, bool hold, bool alt)
	{
		if (!m_character.IsTamed())
		{
			return false;
		}
		MonsterAI ai = GetComponent<MonsterAI>();
		ai.SetFollowTarget(ai.GetFollowTarget() == user.gameObject ? null : user.gameObject);
		return true;
	}
}

public class MonsterAI : MonoBehaviour
{
	public List<ItemDrop> m_consumeItems = new List<ItemDrop>();

	private GameObject m_follow;

	public void SetFollowTarget(GameObject go) => m_follow = go;
	public GameObject GetFollowTarget() => m_follow;
}
