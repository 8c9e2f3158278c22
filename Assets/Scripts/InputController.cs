/// <summary>
/// One source of player input that InputHandler polls every frame; the keyboard, gamepad, on-screen
/// buttons and screen touches each implement it.
/// </summary>
public interface InputController
{
	bool isTryingMovingLeft();
	bool isTryingMovingLeftEnded();
	bool isTryingMovingRight();
	bool isTryingMovingRightEnded();
	bool isTryingJumping();
	bool isTryingJumpingEnded();
	bool isTryingDiving();
}
