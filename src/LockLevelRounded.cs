/*
 * Rotates this object in a way chosen by the game mode read from LevelData. In Rounded mode,
 * Rotate sets a target rotation that Update eases toward while turning the found ball by the
 * negated z angle. In Cage mode it spins at a fixed rate per frame, with the tagged cage spinning
 * the opposite way. In Chameleon mode it swings back and forth between 165 and 195 degrees.
 * Instance points at the last component to run Start.
 */
using UnityEngine;

public class LockLevelRounded : MonoBehaviour
{
    private Vector3 staticPos;

    public static LockLevelRounded Instance;

    private Vector3 dir;

    private Vector3 ballPos;

    private float angle;

    private float kreakSpeed = 4f;

    private Quaternion newRot;

    private bool addForce;

    private int Swing = 1;

    private GameObject ball;

    public bool Once = true;

    private Quaternion chickenRoot;

    private void Start()
    {
        LockLevelRounded.Instance = this;
        this.staticPos = base.transform.position;
        this.newRot = Quaternion.identity;
        if (LevelData.mode == ModeGame.Cage)
        {
            this.ball = GameObject.FindWithTag("Cage");
        }
        else if (LevelData.mode == ModeGame.Rounded)
        {
            // The lookup is delayed by 0.1 seconds, so ball stays null in Rounded mode until
            // findBall runs.
            base.Invoke("findBall", 0.1f);
        }
        else if (LevelData.mode == ModeGame.Chameleon)
        {
            // 180 degrees is the midpoint of the 165 to 195 swing range used in Update.
            base.transform.eulerAngles = new Vector3(0f, 0f, 180f);
        }
    }

    private void findBall()
    {
        this.ball = GameObject.FindWithTag("centerball").transform.GetChild(0).gameObject;
    }

    public void Rotate(Vector3 _dir, Vector3 _ballPos)
    {
        _dir = mainscript.Instance.boxCatapult.GetComponent<Grid>().transform.position;
        // Dividing by kreakSpeed turns only a fraction of the angle between the shot and the
        // radius, so 60 degrees gives a 15 degree turn.
        this.angle = Vector2.Angle(_dir - _ballPos, _ballPos - base.transform.position) / this.kreakSpeed;
        // When the ball is right of the pivot, the sign flips so the turn goes the other way about
        // Vector3.back.
        if (base.transform.position.x < _ballPos.x)
        {
            this.angle *= -1f;
        }
        this.newRot = base.transform.rotation * Quaternion.AngleAxis(this.angle, Vector3.back);
        this.chickenRoot = base.transform.rotation * Quaternion.AngleAxis(this.angle * -1f, Vector3.back);
        this.addForce = true;
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.creak);
    }

    private void Update()
    {
        if (base.transform.rotation != this.newRot && LevelData.mode == ModeGame.Rounded && GamePlay.Instance.GameStatus != GameState.Win)
        {
            // Lerp by deltaTime covers only part of the remaining gap each frame; Unity's
            // approximate quaternion equality ends this branch once it is close enough.
            base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this.newRot, Time.deltaTime);
            this.ball.transform.rotation = Quaternion.Euler(0f, 0f, base.transform.eulerAngles.z * -1f);
        }
        else if ((LevelData.mode == ModeGame.Cage && GamePlay.Instance.GameStatus == GameState.Start) || (LevelData.mode == ModeGame.Cage && GamePlay.Instance.GameStatus == GameState.WaitForTarget2))
        {
            // Speed is 0.3 degrees per frame, so it depends on the frame rate.
            base.transform.Rotate(new Vector3(0f, 0f, 0.3f));
            if (this.ball != null)
            {
                this.ball.transform.Rotate(new Vector3(0f, 0f, -0.3f));
            }
        }
        else if ((LevelData.mode == ModeGame.Chameleon && GamePlay.Instance.GameStatus == GameState.Start) || (LevelData.mode == ModeGame.Chameleon && GamePlay.Instance.GameStatus == GameState.WaitForTarget2))
        {
            base.transform.Rotate(new Vector3(0f, 0f, 0.03f * this.Swing));
            // Once is true while rising toward 195 and false while falling toward 165. Each frame
            // moves 0.13 degrees in total, so rising from 180 to 195 takes about 116 frames.
            if (base.transform.eulerAngles.z >= 195f && this.Once)
            {
                this.Swing = -1;
                this.Once = false;
            }
            if (base.transform.eulerAngles.z <= 165f && !this.Once)
            {
                this.Swing = 1;
                this.Once = true;
            }
            base.transform.Rotate(new Vector3(0f, 0f, 0.1f * this.Swing));
        }
    }
}
