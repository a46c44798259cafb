/*
 * Moves a unit toward a ClMoveTarget over the terrain, step by step each frame, and reports to the
 * owner's controller when it arrives or is blocked. Update advances along the target's waypoints,
 * possibly several in one frame, and spends leftover time on the next one. Before each step it
 * checks whether the small tile it would enter is taken by another unit. IsAtDestination decides
 * arrival against the target's final position, using a squared radius.
 */
using System;
using UnityEngine;

public class ClAIStateMoveTo: AIState
{
	public ClAIStateMoveTo(BaseUnit owner, ClMoveTarget destination, float destinationRadius): base(owner)
	{
		this.destination = destination;
		// Storing the squared radius lets distance checks compare against sqrMagnitude without a
		// square root, e.g. radius 2 is stored as 4.
		this.destinationRadiusSqr = destinationRadius * destinationRadius;
		this.IsTileBlocked = owner.battleMain.IsTileBlockedByUnit;
	}
	
	private ClMoveTarget destination;
	private float destinationRadiusSqr;
	private Func<int, int, BaseUnit, bool> IsTileBlocked;
	/// <summary>
	/// Tile indices before and after the current step, recomputed on every loop pass.
	/// </summary>
	int _23CurrentTile_X;
	int _23CurrentTile_Z;
	int _23NextTile_X;
	int _23NextTile_Z;
	
	public override void OnEnterState()
	{
		// If the unit already stands within range, arrival is reported at once and the unit never
		// enters the move state.
		if (this.IsAtDestination())
		{
			this.owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION, null);
		}
		else
		{
			this.owner.ChangeUnitState(EUnitState.US_MOVE, false);
		}
	}
	
	public override void OnExitState()
	{
		// Pins the owner's move target to where it stopped, so its move target no longer points at
		// the waypoint; skipped if the transform is gone.
		if (this.owner.transform != null)
		{
			this.owner.moveTarget = this.owner.transform.position;
		}
	}
	
	public override void Update(float deltaTime)
	{
		// Any state other than the four movement states is switched back to moving, and no
		// movement happens until the next frame.
		if (this.owner.unitState != EUnitState.US_MOVE && this.owner.unitState != EUnitState.US_FLYING && this.owner.unitState != EUnitState.US_LEAP && this.owner.unitState != EUnitState.US_LANDING)
		{
			this.owner.ChangeUnitState(EUnitState.US_MOVE, false);
			return;
		}
		Vector3 position = this.destination.GetPosition();
		bool reached;
		float speed;
		float step;
		Vector3 offset;
		float remaining;
		Vector3 result = default(Vector3);
		do
		{
			reached = false;
			// Speed is re-read on each pass, so multiplier changes made by events apply to the
			// next waypoint segment.
			speed = this.owner.moveSpeed_SCALED * this.owner.moveSpeedMultiplier;
			step = deltaTime * speed;
			offset = position - this.owner.transform.position;
			offset.y = 0f;
			remaining = offset.magnitude;
			// Worked example: speed 2 and deltaTime 0.5 give step 1. With 0.6 left, the unit snaps
			// to the waypoint and keeps (1-0.6)/2 = 0.2 s for the next pass. With 4 left, it moves
			// a fraction 0.25 of the offset.
			if (step >= remaining)
			{
				deltaTime = (step - remaining) / speed;
				// On arrival the waypoint's own y is used; partial steps take y from the terrain
				// instead.
				result = position;
				reached = true;
			}
			else
			{
				step /= remaining;
				result.x = this.owner.transform.position.x + offset.x * step;
				result.z = this.owner.transform.position.z + offset.z * step;
				result.y = this.owner.battleMain.GetTerrainHeight(result.x, result.z);
			}
			this._23CurrentTile_X = this.owner.battleMain.GetSmallTileXIndex(this.owner.transform.position.x);
			this._23CurrentTile_Z = this.owner.battleMain.GetSmallTileZIndex(this.owner.transform.position.z);
			this._23NextTile_X = this.owner.battleMain.GetSmallTileXIndex(result.x);
			this._23NextTile_Z = this.owner.battleMain.GetSmallTileZIndex(result.z);
			// Crossing into a new small tile asks for a fresh sight check, except for knights.
			if (this._23CurrentTile_X != this._23NextTile_X || this._23CurrentTile_Z != this._23NextTile_Z)
			{
				if (this.owner.unitClass != EUnitClass.UC_KNIGHT)
				{
					this.owner.checkSight = true;
				}
			}
			int tileX = this.owner.battleMain.GetSmallTileXIndex(result.x);
			int tileZ = this.owner.battleMain.GetSmallTileZIndex(result.z);
			// Blocking is tested only when the step leaves the tile the owner is recorded on, so a
			// unit never blocks itself in place.
			if (tileX != this.owner.smallTileIndexX || tileZ != this.owner.smallTileIndexZ)
			{
				if (this.IsTileBlocked(tileX, tileZ, this.owner))
				{
					// If the taken tile is the mobile unit's end tile, stopping just short of it
					// counts as arriving. The owner must be a MobileUnit for this cast.
					if ((this.owner as MobileUnit).moveEndX == tileX && (this.owner as MobileUnit).moveEndZ == tileZ)
					{
						reached = true;
						break;
					}
					// When blocked, the unit does not move this pass, and the controller receives
					// the unit standing on that tile.
					this.owner.controller.SendEvent(EEventType.EVT_PATH_BLOCKED, new BlockEventArgs(this.owner.battleMain.smallTileInfo[tileZ, tileX].standingUnit));
					this.owner.isPathBlocked = true;
					break;
				}
			}
			this.owner.isPathBlocked = false;
			this.owner.transform.position = result;
			if (this.IsAtDestination())
			{
				reached = true;
				break;
			}
		}
		while (reached && this.destination.GetNextPosition(ref position));
		this.owner.moveTarget = position;
		if (reached)
		{
			this.owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION, null);
		}
	}
	
	/// <summary>
	/// Tests planar squared distance to the final position, e.g. offset (1,0,1.5) gives 3.25,
	/// within a radius of 2 (squared 4). Knights must also be within the radius of the current
	/// waypoint.
	/// </summary>
	private bool IsAtDestination()
	{
		if (this.owner == null)
		{
			return false;
		}
		bool result = false;
		Vector3 vector = this.destination.GetFinalPosition() - this.owner.transform.position;
		vector.y = 0f;
		float distanceSqr = vector.sqrMagnitude;
		if (distanceSqr <= this.destinationRadiusSqr)
		{
			if (this.owner.unitClass == EUnitClass.UC_KNIGHT)
			{
				vector = this.destination.GetPosition() - this.owner.transform.position;
				vector.y = 0f;
				distanceSqr = vector.sqrMagnitude;
				if (distanceSqr <= this.destinationRadiusSqr)
				{
					result = true;
				}
			}
			else
			{
				result = true;
			}
		}
		return result;
	}
	
	public override void Render(int line)
	{
		base.Render(line);
	}
	
	public override string GetDescription()
	{
		return "Move to " + this.destination.GetDescription();
	}
}
