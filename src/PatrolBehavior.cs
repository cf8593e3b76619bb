/*
 * Moves the object around patrolPoints in order, looping back to the first, as a two-state machine
 * stepped in FixedUpdate: it glides toward the current point, then waits a random time between the
 * min and max delays before heading for the next one.
 */
using UnityEngine;

public class PatrolBehavior : MonoBehaviour {
	public Transform[] patrolPoints;
	
	public float patrolWalkSpeed = 2f;
	public float patrolRotationSpeed = 2f;
	
	public float delayAtPatrolPointMin;
	public float delayAtPatrolPointMax;
	
	private PatrolBehaviorState patrolBehaviorState;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	
	public static bool lastState = false;
	
	void Start() {
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		
		timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
	}
	
	void FixedUpdate() {
		if (patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint) {
			UpdateMovingToNextPatrolPoint();
		} else if (patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove) {
			UpdateWaitingForNextMove();	
		}
	}
	
	private Vector3 GetCurrentDestination() {
		return patrolPoints[patrolPointIndex].position;	
	}
	
	/// <summary>
	/// Wraps to 0: with 3 points, index 2 goes to 3 and then back to 0.
	/// </summary>
	private void ChooseNextDestination() {
		patrolPointIndex++;
		if (patrolPointIndex >= patrolPoints.GetLength(0)) {
			patrolPointIndex = 0;
		}
	}
	
	private void UpdateMovingToNextPatrolPoint() {
		Vector3 destination = GetCurrentDestination();
		
		// Each physics step covers patrolWalkSpeed/1000 of the remaining distance, so a speed of 2
		// closes 0.2% per step and the object slows near the point.
		transform.position = Vector3.Lerp(transform.position, destination, patrolWalkSpeed/1000);
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(destination - transform.position),
			patrolRotationSpeed/1000);
		
		// Coming within 1 unit counts as arrival and draws a new wait.
		if ((GetCurrentDestination() - transform.position).magnitude < 1f) {
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
		}
	}
	
	private void UpdateWaitingForNextMove() {
		// Inside FixedUpdate, Time.deltaTime gives the fixed step.
		timeToWaitBeforeNextMove -= Time.deltaTime;
		if (timeToWaitBeforeNextMove < 0) {
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		}
	}
	
	private enum PatrolBehaviorState{
		MovingToNextPatrolPoint,
		WaitingForNextMove
	}
}
