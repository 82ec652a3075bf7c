/*
 * Moves Alice each frame relative to the main camera. The camera's forward, flattened onto the
 * ground, and the direction at right angles to it give the axes, and the raw Horizontal and
 * Vertical inputs, times the settings' invert factors, weight them. The CharacterController then
 * moves her at GameSystemScript.AliceSpeed() plus a falling speed, and Walk and AnimStop are also
 * called from outside for scripted movement.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// アリス移動
/// 移動キーでカメラから見た方向へアリスを動かす（速さはGameSystemScript.AliceSpeed()）
/// </summary>
public class ThirdPersonController : MonoBehaviour {

	public AnimationClip idleAnimation;		//待機アニメーション
	public AnimationClip walkAnimation;		//歩きアニメーション

	private float gravity = 20.0f;			//重力
	private float rotateSpeed = 10.0f;		//向きを変える速さ

	private CharacterController characterController;
	private Animation _animation;
	private Vector3 moveDirection = Vector3.zero;
	private float verticalSpeed = 0.0f;

	void Awake () {
		characterController = GetComponent<CharacterController>();
		_animation = transform.Find("Alice_Model").GetComponent<Animation>();
	}

	void Update () {
		//操作できない時は動かない
		if (!GameSystemScript.isControllable || !GameSystemScript.isAliceControllable) {
			return;
		}

		//カメラから見た前と右
		Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		// (z, 0, -x) turns forward a quarter turn clockwise seen from above, so forward (0, 0, 1)
		// gives right (1, 0, 0).
		Vector3 right = new Vector3(forward.z, 0.0F, -forward.x);

		float v = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
		float h = Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert;
		Vector3 targetDirection = h * right + v * forward;

		// A limit of 0.01 on the squared length is 0.1 on the length, and below it she keeps her
		// last facing.
		bool moving = targetDirection.sqrMagnitude > 0.01f;
		if (moving) {
			//移動する方を向く
			moveDirection = targetDirection.normalized;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(moveDirection), rotateSpeed * Time.deltaTime);
		}

		if (characterController.isGrounded) {
			verticalSpeed = 0.0f;
		} else {
			verticalSpeed -= gravity * Time.deltaTime;
		}

		if (characterController.enabled) {
			Vector3 movement = new Vector3(0, verticalSpeed, 0);
			if (moving) {
				movement += moveDirection * GameSystemScript.AliceSpeed();
			}
			characterController.Move(movement * Time.deltaTime);
		}

		//歩き／待機（命令などのアニメーション中は待機にしない）
		if (moving) {
			Walk();
		} else if (!_animation.isPlaying) {
			_animation.CrossFade(idleAnimation.name);
		}
	}

	//シナリオ移動時の歩きアニメーション
	public void Walk(){
		_animation.CrossFade(walkAnimation.name);
	}

	//シナリオ移動終了時のアニメーション停止
	public void AnimStop(){
		_animation.CrossFade(idleAnimation.name);
	}
}
