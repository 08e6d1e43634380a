using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rest of the ball: its state, its flight and bounce off the side borders, its snap into the
/// grid with the match of three or more of one colour and the drop of what no longer hangs, and the
/// effects of the special balls, lamps and boosts.
/// </summary>
public partial class ball
{
    /// <summary>Raised with a ball's colour whenever a ball is popped or splashes into a pot.</summary>
    public static event Action<BallColor> OnDestroy;

    /// <summary>The kind of the last shot (a colour, or fireball, colorball, rainbowball, dynamite, lava).</summary>
    public static string tagColor = "";

    public bool isHittable = true;
    public bool setTarget;
    public Powerups powerUp;
    public PowerupsTwo powerUp2;
    public PowerupsThree powerUp3;
    public PowerupsFour powerUp4;
    public string tagLastIvy;
    public bool fireBall;
    public bool colorBall;
    public bool rainbowBall;
    public bool bombBall;
    public bool ivyBall;
    public bool wallBalleffect;
    public int fireBallLimit = 4;
    public List<GameObject> fireballArray = new List<GameObject>();
    public bool findMesh;
    public bool launched;
    public Vector2 target;
    /// <summary>The boost sprites: 0 bomb, 1 colour ball, 2 fire ball, 3 rainbow ball.</summary>
    public Sprite[] boosts;
    public bool twoColor;
    public bool twoColorBall;
    public GameObject mesh;
    public bool NotSorting;
    /// <summary>True while the ball waits in the launcher.</summary>
    public bool newBall;

    public Powerups PowerUp
    {
        get { return powerUp; }
    }

    public PowerupsTwo PowerUp2
    {
        get { return powerUp2; }
    }

    public PowerupsThree PowerUp3
    {
        get { return powerUp3; }
    }

    public PowerupsFour PowerUp4
    {
        get { return powerUp4; }
    }

    void Update()
    {
        // In flight the ball bounces off the side borders.
        if (setTarget)
        {
            Rigidbody2D body = GetComponent<Rigidbody2D>();
            float x = transform.position.x;
            if ((x < creatorBall.Instance.LeftBorder && body.velocity.x < 0) || (x > creatorBall.Instance.RightBorder && body.velocity.x > 0))
            {
                body.velocity = new Vector2(-body.velocity.x, body.velocity.y);
                SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.gameBorder);
            }
        }
        // A falling ball that missed every pot is gone once it leaves the screen.
        if (transform.position.y < -12f)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Snaps the stopped ball into the nearest free cell next to what it hit, pops its group when it
    /// makes three or more of one colour, and drops the balls that no longer hang from the top.
    /// </summary>
    public IEnumerator pullToMesh(Transform otherBall)
    {
        Grid cell = creatorBall.Instance.NearestFreeCell(transform.position);
        if (cell == null)
        {
            Destroy(gameObject);
        }
        else
        {
            creatorBall.Instance.Settle(gameObject, cell);
            if (!fireBall)
            {
                List<GameObject> group = creatorBall.Instance.FindGroup(cell);
                // A colour or rainbow ball pops what it joined even when fewer than three.
                if (group.Count >= 3 || ((colorBall || rainbowBall) && group.Count >= 2))
                {
                    SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.bubbleExplosion);
                    destroy(group, 0.05f);
                }
            }
        }
        // What no longer hangs falls at once: the popped group, this ball among them, goes before
        // the wait ends.
        DropFloating();
        yield return new WaitForSeconds(0.1f);
        if (mainscript.Instance.newBall == gameObject)
        {
            mainscript.Instance.newBall = null;
        }
    }

    /// <summary>
    /// Lets the balls that no longer hang from the top row fall into the pots.
    /// </summary>
    static void DropFloating()
    {
        foreach (Grid cell in creatorBall.Instance.FindFloating())
        {
            GameObject b = cell.Busy;
            cell.Busy = null;
            mainscript.Instance.CountTarget(b);
            b.GetComponent<ball>().isHittable = false;
            b.GetComponent<ball>().mesh = null;
            Rigidbody2D body = b.GetComponent<Rigidbody2D>();
            body.simulated = true;
            body.isKinematic = false;
            body.gravityScale = 1f;
            // A small sideways push, so that a ball from the grid's edge still falls into a pot.
            body.velocity = new Vector2(UnityEngine.Random.Range(-0.3f, 0.3f), UnityEngine.Random.Range(0f, 2f));
            b.transform.SetParent(null);
        }
    }

    static BallColor ColorOf(GameObject obj)
    {
        ColorBallScript colorScript = obj.GetComponent<ColorBallScript>();
        return colorScript == null ? BallColor.None : colorScript.mainColor;
    }

    /// <summary>
    /// Pops one ball: it leaves its cell, scores, fills the lamps of its colour, and goes after the
    /// delay.
    /// </summary>
    public void DestroySingle(GameObject obj, float delay)
    {
        if (obj == null)
        {
            return;
        }
        ball other = obj.GetComponent<ball>();
        if (other != null && other.mesh != null && other.mesh.GetComponent<Grid>().Busy == obj)
        {
            other.mesh.GetComponent<Grid>().Busy = null;
            mainscript.Instance.CountTarget(obj);
        }
        if (other != null)
        {
            other.isHittable = false;
        }
        if (OnDestroy != null)
        {
            OnDestroy(ColorOf(obj));
        }
        mainscript.Instance.PopupScorePots(10, obj.transform.position);
        Destroy(obj, delay);
    }

    public void destroy(List<GameObject> balls, float delay)
    {
        foreach (GameObject b in balls.ToArray())
        {
            DestroySingle(b, delay);
        }
        balls.Clear();
    }

    /// <summary>
    /// Splashes into a pot.
    /// </summary>
    public void SplashDestroy()
    {
        if (OnDestroy != null)
        {
            OnDestroy(ColorOf(gameObject));
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// The grid balls within the radius of this ball, breakable ones only.
    /// </summary>
    List<GameObject> BallsAround(float radius)
    {
        List<GameObject> around = new List<GameObject>();
        foreach (GameObject b in creatorBall.Instance.GridBalls())
        {
            if (b.tag != "unbreakable" && Vector2.Distance(b.transform.position, transform.position) <= radius)
            {
                around.Add(b);
            }
        }
        return around;
    }

    /// <summary>
    /// A bomb or dynamite: pops every ball within the radius.
    /// </summary>
    public void DestroyAround(float radius)
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dynamiteExplosion);
        destroy(BallsAround(radius), 0.05f);
        DestroySingle(gameObject, 0.05f);
    }

    /// <summary>
    /// A lava ball: pops every ball within the radius.
    /// </summary>
    public void DestroyAroundLava(float radius)
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.lava);
        destroy(BallsAround(radius), 0.05f);
        DestroySingle(gameObject, 0.05f);
    }

    /// <summary>
    /// The fire lamp's power: pops every ball within the radius of the hit.
    /// </summary>
    public void DestroyAroundFire(float radius)
    {
        destroy(BallsAround(radius), 0.05f);
    }

    /// <summary>
    /// The water lamp's power: pops the whole row of the hit.
    /// </summary>
    public void DestroyLineWater()
    {
        List<GameObject> line = new List<GameObject>();
        foreach (GameObject b in creatorBall.Instance.GridBalls())
        {
            if (b.tag != "unbreakable" && Mathf.Abs(b.transform.position.y - transform.position.y) < 0.1f)
            {
                line.Add(b);
            }
        }
        destroy(line, 0.05f);
    }

    /// <summary>
    /// The venda lamp's power: pops up to count balls along a diagonal going up from the centre,
    /// to the left ("ulline") or to the right ("urline").
    /// </summary>
    public void DestroyCross(GameObject center, int count, string dir)
    {
        creatorBall grid = creatorBall.Instance;
        Grid cell = center.GetComponent<ball>() != null && center.GetComponent<ball>().mesh != null ? center.GetComponent<ball>().mesh.GetComponent<Grid>() : grid.NearestFreeCell(center.transform.position);
        List<GameObject> line = new List<GameObject>();
        for (int i = 0; cell != null && i < count; i++)
        {
            if (cell.Busy != null && cell.Busy.tag != "unbreakable")
            {
                line.Add(cell.Busy);
            }
            int shift = cell.row % 2 == 1 ? 0 : -1;
            cell = grid.Cell(cell.row - 1, cell.col + shift + (dir == "urline" ? 1 : 0));
        }
        destroy(line, 0.05f);
    }

    /// <summary>
    /// Ivy: overgrows the hit ball and every ball joined to it with the same tag, and pops them.
    /// </summary>
    public void ivyFindBall(GameObject a, GameObject b, bool flag)
    {
        ball hit = a.GetComponent<ball>();
        if (hit == null || hit.mesh == null)
        {
            return;
        }
        List<GameObject> group = creatorBall.Instance.FindGroup(hit.mesh.GetComponent<Grid>());
        foreach (GameObject g in group)
        {
            g.GetComponent<ball>().ivyBall = true;
        }
        destroy(group, 0.1f);
    }

    /// <summary>
    /// The ivy has grown over this ball: it pops.
    /// </summary>
    public void growUp()
    {
        DestroySingle(gameObject, 0.05f);
    }

    /// <summary>
    /// Makes the loaded ball a boost ball.
    /// </summary>
    public void SetBoost(BoostType boostType)
    {
        switch (boostType)
        {
            case BoostType.ColorBallBoost:
                colorBall = true;
                tagColor = "colorball";
                SetBoostSprite(1);
                break;
            case BoostType.FireBallBoost:
                fireBall = true;
                fireBallLimit = 4;
                tagColor = "fireball";
                SetBoostSprite(2);
                break;
            case BoostType.RainbowBallBoost:
                rainbowBall = true;
                tagColor = "rainbowball";
                SetBoostSprite(3);
                break;
        }
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.launchingBooster);
    }

    void SetBoostSprite(int index)
    {
        if (boosts != null && index < boosts.Length)
        {
            GetComponent<SpriteRenderer>().sprite = boosts[index];
        }
    }
}
