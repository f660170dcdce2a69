/*
 * Declares serializable enums for character movement states, jump movement-transfer modes, and
 * slide directions and states; none of them holds any logic.
 */
using System;
using UnityEngine;

[Serializable]
public enum CharacterState
{
  Idle,
  Walking,
  Trotting,
  Running,
  Jumping,
}

[Serializable]
public enum MovementTransferOnJump
{
  None,
  InitTransfer,
  PermaTransfer,
  PermaLocked,
}

[Serializable]
public enum eSlideDirection
{
  Up,
  Down,
  Right,
  Left,
}

[Serializable]
public enum eSlideState
{
  Closed,
  Closing,
  Opening,
  Open,
}
