/*
 * Gives a ball object its look and its game tag from a BallColor value. SetColor(BallColor) walks
 * the inspector-assigned sprites array. For each entry whose name fits the requested color, it
 * sets the SpriteRenderer sprite or the GameObject tag, sets flags on the sibling ball component,
 * or spawns child prefabs and particle effects loaded from Resources. Later recolouring goes
 * through the int overload of SetColor, ChangeRandomColor, ChangeTwinBallColor and
 * RandomChangeBallColor; the last two pick sprites by Resources path or array index and rewrite
 * the tag without touching mainColor. The oneTime flag is shared state that lets at most one of
 * the centerball, Cage and Chameleon spawns happen per instance, and Update removes unparented
 * balls that have dropped to y -16 or lower.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// Nearly every path expects a SpriteRenderer on the same GameObject. The wallBall branch also
/// needs a CircleCollider2D, the two-colour branches and setegg need a ball component, and
/// ChangeRandomColor needs an Animation component; a missing one makes GetComponent return null and
/// the following member access throws.
/// </summary>
public class ColorBallScript : MonoBehaviour
{

    /// <summary>
    /// Matched by sprite name inside SetColor(BallColor), but read by fixed index elsewhere (16 in
    /// ChangeWood, 63 to 67 in RandomChangeBallColor, the enum value in SetColor(int)), so
    /// reordering or trimming the array in the inspector changes what those methods show.
    /// </summary>
    public Sprite[] sprites;
    /// <summary>
    /// Holds the last value given to either SetColor overload; ChangeTwinBallColor and
    /// RandomChangeBallColor change the sprite and tag but leave this field as it was.
    /// </summary>
    public BallColor mainColor;
    public Sprite PowerupTarget;
    /// <summary>
    /// One-shot guard shared by the centerball, Cage and Chameleon branches of SetColor: whichever
    /// of them clears it first blocks the other two for this instance, and nothing in this class
    /// sets it back to true.
    /// </summary>
    public bool oneTime = true;
    void Start()
    {

    }

    /// <summary>
    /// The loop never breaks, so every sprite entry is tested and a spawn repeats once per entry
    /// whose name matches; calling SetColor again on the same ball spawns new children without
    /// removing the old ones. Within one entry the else-if chain stops at the first true test, so
    /// branch order decides precedence.
    /// </summary>
    public void SetColor(BallColor color)
    {
        // Assigned before the search, so a color with no matching sprite name still updates
        // mainColor while the sprite and tag stay unchanged.
        mainColor = color;
        for (int i = 0; i < sprites.Length; i++)
        {
                // Enum ToString yields the member name, so BallColor.red looks for a sprite named
                // "ball_red" and then sets the tag to "red"; Unity throws if that tag is not
                // defined in the project's tag list.
                if (sprites[i].name == "ball_" + color.ToString())
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;
                }
                else if (sprites[i].name == "small_animal" && color == BallColor.animal)
                {
                    // The ball's own sprite is cleared so only the spawned animal prefab shows;
                    // the child is placed at the ball's world x and y with z forced to 0.
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Prefabs/FirstAnimals")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);
                }
                else if (sprites[i].name == "medium_animal" && color == BallColor.animalMed)
                {
                    // Same effect as the small animal branch with the steps in a different order;
                    // clearing the sprite before or after spawning makes no visible difference
                    // here.
                    GameObject x = Instantiate(Resources.Load("Prefabs/Male_medium_animal")) as GameObject;
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    x.transform.parent = gameObject.transform;
                    x.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);
                }
                else if (sprites[i].name == "big_animal" && color == BallColor.animalLarge)
                {
                    GameObject x = Instantiate(Resources.Load("Prefabs/Female_big_animal")) as GameObject;
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    x.transform.parent = gameObject.transform;
                    x.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);
                }
                else if (sprites[i].name == "cloud" && color == BallColor.cloud)
                {
                    // Same outcome as the ball_ branch, but keyed on the fixed sprite name "cloud"
                    // instead of the "ball_" prefix.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;
                }
                else if (sprites[i].name == "mine" && color == BallColor.black_hole)
                {
                    // The effect sits 10 units along negative z in the ball's local space, the
                    // renderer's sortingOrder is raised to 10 and its sprite is cleared, so only
                    // the child effect is drawn.
                    GameObject x = Instantiate(Resources.Load("Particles/BallsBlackHole")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = null;
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (sprites[i].name == "wood" && color == BallColor.wood)
                {
                    // Only the sprite changes here; SetSettings is not called and the tag keeps
                    // whatever value it already had.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "wood2" && color == BallColor.wood2)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "ice" && color == BallColor.ice)
                {
                    // The ice ball hides its own sprite and shows the spawned effect at the ball's
                    // own local origin.
                    GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Particles/ice_bubble")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = new Vector3(0, 0, 0);
                }
                else if (sprites[i].name == "ball_nimal" && color == BallColor.ball_nimal)
                {
                    // Pattern reused by the extra and detract branches below: spawn the plus
                    // effect at local z -10, raise sortingOrder to 10, show the matched sprite,
                    // run SetSettings and set the tag to the color name.
                    GameObject x = Instantiate(Resources.Load("Particles/BallsPlus")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (gameObject.tag == "centerball")
                {
                    if (oneTime == true)
                    {
                        oneTime = false;
                        // Invoke finds the method by its string name after 0.1 seconds, so
                        // renaming setegg without updating this string silently stops the spawn.
                        Invoke("setegg", 0.1f);
                    }
                }
                else if (sprites[i].name == "Kafes_1" && color == BallColor.Cage)
                {
                    if (oneTime == true)
                    {
                        // Runs only while oneTime is still true; the cage prefab is placed at the
                        // ball's world x and y with z 0.
                        GameObject x = Instantiate(Resources.Load("Prefabs/Cage")) as GameObject;
                        x.transform.parent = gameObject.transform;
                        x.transform.position = new Vector3(gameObject.transform.position.x - 0, gameObject.transform.position.y, 0);
                        oneTime = false;
                    }
                }
                else if (sprites[i].name == "Chameleon" && color == BallColor.Chameleon)
                {
                    if (oneTime == true)
                    {
                        GameObject x = Instantiate(Resources.Load("Prefabs/Chameleon")) as GameObject;
                        x.transform.parent = gameObject.transform;
                        // Placed 0.93 units below the ball's centre in world space, with z forced
                        // to 0.
                        x.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.93f, 0);

                        oneTime = false;
                    }
                }
                else if (sprites[i].name == "wood2" && color == BallColor.GiantBallBlue)
                {
                    // The "wood2" sprite entry acts only as a trigger for the five GiantBall
                    // colors: the earlier wood2 branch needs color wood2, so these colors fall
                    // through to here. The ball's sprite is cleared and the colored chick prefab
                    // shown at local z -10.
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Prefabs/BlueChick")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                }
                else if (sprites[i].name == "wood2" && color == BallColor.GiantBallGreen)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Prefabs/GreenChick")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                }
                else if (sprites[i].name == "wood2" && color == BallColor.GiantBallPurple)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Prefabs/PurpleChick")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                }
                else if (sprites[i].name == "wood2" && color == BallColor.GiantBallRed)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Prefabs/RedChick")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                }
                else if (sprites[i].name == "wood2" && color == BallColor.GiantBallYellow)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Prefabs/YellowChick")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                }
                else if (sprites[i].name == "extra2Ball" && color == BallColor.extra2Ball)
                {
                    // The extra and detract branches differ only in the sprite name they match;
                    // each applies the same plus-effect pattern as the ball_nimal branch.
                    GameObject x = Instantiate(Resources.Load("Particles/BallsPlus")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (sprites[i].name == "extra1Ball" && color == BallColor.extra1Ball)
                {
                    GameObject x = Instantiate(Resources.Load("Particles/BallsPlus")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (sprites[i].name == "detract3Ball" && color == BallColor.detract3Ball)
                {
                    GameObject x = Instantiate(Resources.Load("Particles/BallsPlus")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (sprites[i].name == "detract2Ball" && color == BallColor.detract2Ball)
                {
                    GameObject x = Instantiate(Resources.Load("Particles/BallsPlus")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (sprites[i].name == "detract1Ball" && color == BallColor.detract1Ball)
                {
                    GameObject x = Instantiate(Resources.Load("Particles/BallsPlus")) as GameObject;
                    x.transform.parent = gameObject.transform;
                    x.transform.localPosition = Vector3.zero + Vector3.back * 10;
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                }
                else if (sprites[i].name == "unbreakable" && color == BallColor.unbreakable)
                {
                    // The sprite is cleared and the resin effect, spawned at the ball's world
                    // position with identity rotation, becomes a child so it moves with the ball.
                    GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Particles/resin_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;

                }
                else if (sprites[i].name == "dynamit_2" && color == BallColor.dynamite)
                {
                    // Unlike most effect branches, the dynamite sprite stays visible under its
                    // bubble effect, and the tag is set to "dynamite".
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    SetSettings(color);
                    gameObject.tag = "" + color;

                    GameObject x = Instantiate(Resources.Load("Particles/dynamite_bubble01"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;

                }
                else if (sprites[i].name == "wallBall" && color == BallColor.wallBall)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    // Only this branch changes the collider shape; every other color keeps the
                    // collider values set on the object.
                    GetComponent<CircleCollider2D>().offset = new Vector2(-0.0008972883f, 0f);
                    GetComponent<CircleCollider2D>().radius = 0.3211313f;
                    GameObject x = Instantiate(Resources.Load("Particles/screw_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;

                }
                else if (sprites[i].name == "changeableBlue" && color == BallColor.randomChangeBlue)
                {
                    // All five changeable colors share one effect prefab and differ only in
                    // sprite; the tag is not set here, and RandomChangeBallColor later sets it
                    // when it picks a color.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/changeable_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "changeableGreen" && color == BallColor.randomChangeGreen)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/changeable_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "changeableRed" && color == BallColor.randomChangeRed)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/changeable_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "changeablePurple" && color == BallColor.randomChangePurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/changeable_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "changeableYellow" && color == BallColor.randomChangeYellow)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/changeable_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "twinBall" && color == BallColor.twinBall)
                {
                    // The twin ball keeps its tag here; ChangeTwinBallColor later swaps its sprite
                    // and tag and spawns the matching destroy effect.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/mirror_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "closeBtn" && color == BallColor.eatBall)
                {
                    // The eatBall color is matched to the sprite named "closeBtn", while the five
                    // colored eat balls below all share the single "eatball" sprite.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "eatball" && color == BallColor.eatBallBlue)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "eatball" && color == BallColor.eatBallGreen)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "eatball" && color == BallColor.eatBallRed)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "eatball" && color == BallColor.eatBallPurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "eatball" && color == BallColor.eatBallYellow)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "FixedBallblue" && color == BallColor.FixedBallblue)
                {
                    // Fixed balls only get their sprite; no tag, effect or SetSettings call is
                    // applied.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "FixedBallgreen" && color == BallColor.FixedBallgreen)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "FixedBallpurple" && color == BallColor.FixedBallpurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "FixedBallred" && color == BallColor.FixedBallred)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "FixedBallyellow" && color == BallColor.FixedBallyellow)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                }
                else if (sprites[i].name == "redyellow" && color == BallColor.redyellow)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    // Both flags on the sibling ball component are set for every two-colour
                    // combination; the tag is left unchanged.
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "redblue" && color == BallColor.redblue)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "redgreen" && color == BallColor.redgreen)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "redpurple" && color == BallColor.redpurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "yellowblue" && color == BallColor.yellowblue)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "yellowgreen" && color == BallColor.yellowgreen)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "yellowpurple" && color == BallColor.yellowpurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "greenblue" && color == BallColor.greenblue)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "greenpurple" && color == BallColor.greenpurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "purpleblue" && color == BallColor.purpleblue)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GetComponent<ball>().twoColor = true;
                    GetComponent<ball>().twoColorBall = true;
                }
                else if (sprites[i].name == "BlueKey" && color == BallColor.keyblue)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];

                    // Each key color shares the constant key effect, parented to the ball so it
                    // follows and is destroyed with it.
                    GameObject x = Instantiate(Resources.Load("Particles/key_bubble_constant"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }

                else if (sprites[i].name == "GreenKey" && color == BallColor.keygreen)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/key_bubble_constant"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }

                else if (sprites[i].name == "RedKey" && color == BallColor.keyred)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/key_bubble_constant"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }

                else if (sprites[i].name == "PurpleKey" && color == BallColor.keypurple)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/key_bubble_constant"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "YellowKey" && color == BallColor.keyyellow)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/key_bubble_constant"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }
                else if (sprites[i].name == "lline" && color == BallColor.lline)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    // The effect is not parented, so it stays where it was spawned and is not
                    // moved or destroyed along with the ball.
                    Instantiate(Resources.Load("Particles/lcross_bubble"), transform.position, Quaternion.identity);
                }
                else if (sprites[i].name == "rline" && color == BallColor.rline)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    Instantiate(Resources.Load("Particles/rcross_bubble"), transform.position, Quaternion.identity);
                }
                else if (sprites[i].name == "ulline" && color == BallColor.ulline)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    Instantiate(Resources.Load("Particles/ulcross_bubble"), transform.position, Quaternion.identity);
                }
                else if (sprites[i].name == "urline" && color == BallColor.urline)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    Instantiate(Resources.Load("Particles/urcross_bubble"), transform.position, Quaternion.identity);
                }
                else if (sprites[i].name == "dlline" && color == BallColor.dlline)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    Instantiate(Resources.Load("Particles/dlcross_bubble"), transform.position, Quaternion.identity);
                }
                else if (sprites[i].name == "drline" && color == BallColor.drline)
                {
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    Instantiate(Resources.Load("Particles/drcross_bubble"), transform.position, Quaternion.identity);
                }
                else if (sprites[i].name == "ivy" && color == BallColor.ivy)
                {
                    // Like ice, the ivy ball hides its own sprite and relies on the parented
                    // effect for its look.
                    GetComponent<SpriteRenderer>().sprite = null;
                    GameObject x = Instantiate(Resources.Load("Particles/ivy_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;

                }
                else if (sprites[i].name == "potion_bubble" && color == BallColor.lava)
                {
                    // The lava color is shown with the "potion_bubble" sprite plus a parented
                    // potion effect.
                    GetComponent<SpriteRenderer>().sprite = sprites[i];
                    GameObject x = Instantiate(Resources.Load("Particles/potion_bubble"), transform.position, Quaternion.identity) as GameObject;
                    x.transform.parent = gameObject.transform;
                }

        }
    }

    void setegg()
    {
        // Compares the name of the ball component's mesh object with an exact string; on a match a
        // Chicken prefab is spawned, otherwise a WindMill prefab, both parented at the ball's
        // world x and y with z 0.
        if(gameObject.GetComponent<ball>().mesh.gameObject.name == "box(Clone)116")
        {
                GameObject x = Instantiate(Resources.Load("Prefabs/Chicken")) as GameObject;
                x.transform.parent = gameObject.transform;
                x.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);
        }
        else
        {
                       GameObject x = Instantiate(Resources.Load("Prefabs/WindMill")) as GameObject;
                x.transform.parent = gameObject.transform;
                x.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);
        }
    }


    void SetSettings(BallColor color)
    {
        if (color == BallColor.centerball && LevelData.mode != ModeGame.Rounded && LevelData.mode != ModeGame.Cage && LevelData.mode == ModeGame.Chameleon)
        {
        }
    }

    public void ChangeWood()
    {
        // Needs at least 17 entries in sprites; only the sprite changes, while mainColor and the
        // tag keep their values.
        GetComponent<SpriteRenderer>().sprite = sprites[16];
    }
    /// <summary>
    /// Casts the int to BallColor and uses the same int as the sprites index, so it relies on the
    /// array order matching the enum order: 3 sets mainColor to (BallColor)3 and shows sprites[3].
    /// No tag change and no spawns, and a value at or beyond sprites.Length throws.
    /// </summary>
    public void SetColor(int color)
    {
        mainColor = (BallColor)color;
        GetComponent<SpriteRenderer>().sprite = sprites[color];
    }

    public void ChangeRandomColor()
    {
        // Refreshes mainscript.colorsDict before reading it; Random.Range with int arguments
        // excludes the upper bound, so with Count 4 the index is 0 to 3, and with Count 0 it still
        // reads index 0.
        mainscript.Instance.GetColorsInGame();
        SetColor(mainscript.colorsDict[UnityEngine.Random.Range(0, mainscript.colorsDict.Count)]);
        // Stopping the Animation component after the recolour halts whatever clip was playing on
        // the ball.
        GetComponent<Animation>().Stop();
    }

    public void ChangeTwinBallColor(BallColor color)
    {
        // The destroy effect is spawned unparented at the current position before the switch, so
        // it plays even when the color matches no case.
        Instantiate(Resources.Load("Particles/mirror_bubble_destroy"), transform.position, Quaternion.identity);
        switch (color)
        {
            case BallColor.blue:
                // Resources.Load returns null for a missing asset, which would leave the ball with
                // no sprite while the tag still changes.
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("twinBallBlue");
                gameObject.tag = "blue";
                break;
            case BallColor.green:
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("twinBallGreen");
                gameObject.tag = "green";
                break;
            case BallColor.red:
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("twinBallRed");
                gameObject.tag = "red";
                break;
            case BallColor.purple:
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("twinBallPurple");
                gameObject.tag = "purple";
                break;
            case BallColor.yellow:
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("twinBallYellow");
                gameObject.tag = "yellow";
                break;
        }
    }

    public void RandomChangeBallColor()
    {
        mainscript.Instance.GetColorsInGame();
        // Picks one color from the refreshed colorsDict; only the five plain colors change
        // anything, so any other picked value leaves sprite and tag as they were.
        switch (mainscript.colorsDict[UnityEngine.Random.Range(0, mainscript.colorsDict.Count)])
        {
            case BallColor.blue:
                // Indices 63 to 67 are fixed positions in the inspector array for blue, green,
                // red, purple and yellow; the array needs at least 68 entries.
                GetComponent<SpriteRenderer>().sprite = sprites[63];
                gameObject.tag = "blue";
                break;
            case BallColor.green:
                GetComponent<SpriteRenderer>().sprite = sprites[64];
                gameObject.tag = "green";
                break;
            case BallColor.red:
                GetComponent<SpriteRenderer>().sprite = sprites[65];
                gameObject.tag = "red";
                break;
            case BallColor.purple:
                GetComponent<SpriteRenderer>().sprite = sprites[66];
                gameObject.tag = "purple";
                break;
            case BallColor.yellow:
                GetComponent<SpriteRenderer>().sprite = sprites[67];
                gameObject.tag = "yellow";
                break;
        }
        // Spawned after the switch and unparented, so the effect plays at the ball's position
        // whether or not a case matched.
        Instantiate(Resources.Load("Particles/changeable_bubble_destroy"), transform.position, Quaternion.identity);

    }

    void Update()
    {
        // Only balls with no parent are destroyed, so a ball still attached to a parent stays even
        // below y -16; for example, an unparented ball at y -16.0 is removed in that frame.
        if (transform.position.y <= -16 && transform.parent == null)
            Destroy(gameObject);
    }
}
