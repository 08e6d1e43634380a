/*
 * Works out what a ball does when its 2D trigger touches another ball, the top border or the
 * fall-out border. When it hits a ball whose ball script is disabled, it runs a chain of
 * independent tag checks that spawn effects, play sounds and remove balls. It then updates the
 * shared static tagColor, and either stops the shot against the target or lets a fire ball carry
 * on through. Last, it applies up to four power-up slots around the target. StopBall ends flight
 * by clearing setTarget and setting findMesh, which closes the handler's main branches to later
 * contacts, and starts the pullToMesh coroutine; ClosePowerups blanks the sprite and hides all
 * children once a power-up has fired.
 */
using System;
using UnityEngine;

public partial class ball : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D other)
	{
		// Every branch needs isHittable; while it is false, a contact changes nothing on either
		// object.
		if (this.isHittable)
		{
			// Shot-on-ball branch: the other object's name must contain "ball", this ball must
			// still have setTarget set, and its own name must not contain "bug". Own names
			// beginning with "bug" are handled by the next branch instead.
			if (other.gameObject.name.Contains("ball") && this.setTarget && this.name.IndexOf("bug") < 0)
			{
				// Only a ball whose ball script is disabled and which is itself hittable counts as
				// a target; touching a ball whose script is enabled does nothing in this branch.
				if (!other.gameObject.GetComponent<ball>().enabled && other.gameObject.GetComponent<ball>().isHittable)
				{
					// A shot with GROW in any of its four slots turns the target into ivy before
					// any tag check runs, keeping the old tag in tagLastIvy. Every later check
					// then sees "ivy", so a grow shot hitting a "lava" ball skips both lava
					// blocks. The ivy block below excludes grow shots, which leaves the spreading
					// to the GROW power-up case.
					if (this.powerUp == Powerups.GROW || this.powerUp2 == PowerupsTwo.GROW || this.powerUp3 == PowerupsThree.GROW || this.powerUp4 == PowerupsFour.GROW)
					{
						other.gameObject.GetComponent<ball>().tagLastIvy = other.gameObject.tag;
						other.gameObject.tag = "ivy";
					}
					// The tag blocks that follow are separate if statements, not an else-if chain,
					// so one target can match several; "lava" and "eatBall" each run two blocks.
					// Each block needs GameStatus Playing, but the colour, stop and power-up steps
					// after them run in any state. In this block and the five like it, the prefab
					// is spawned at the shot's position even for a fire ball. The sound, the
					// removal of both balls and the targetBalls flag happen only for a shot that
					// is not a fire ball.
					if (other.gameObject.tag == "ball_nimal" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TargetBalls"), base.gameObject.transform.position, Quaternion.identity);
						if (!this.fireBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.bubble);
							this.DestroySingle(base.gameObject, 0.1f);
							this.DestroySingle(other.gameObject, 0.1f);
							mainscript.Instance.targetBalls = true;
						}
					}
					if (other.gameObject.tag == "extra2Ball" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TargetExtra2Ball"), base.gameObject.transform.position, Quaternion.identity);
						if (!this.fireBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.bubble);
							this.DestroySingle(base.gameObject, 0.1f);
							this.DestroySingle(other.gameObject, 0.1f);
							mainscript.Instance.targetBalls = true;
						}
					}
					if (other.gameObject.tag == "extra1Ball" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TargetExtra1Ball"), base.gameObject.transform.position, Quaternion.identity);
						if (!this.fireBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.bubble);
							this.DestroySingle(base.gameObject, 0.1f);
							this.DestroySingle(other.gameObject, 0.1f);
							mainscript.Instance.targetBalls = true;
						}
					}
					// The detract blocks follow the pattern of the three above but play the
					// detractBall sound.
					if (other.gameObject.tag == "detract3Ball" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TargetDetract3Ball"), base.gameObject.transform.position, Quaternion.identity);
						if (!this.fireBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.detractBall);
							this.DestroySingle(base.gameObject, 0.1f);
							this.DestroySingle(other.gameObject, 0.1f);
							mainscript.Instance.targetBalls = true;
						}
					}
					if (other.gameObject.tag == "detract2Ball" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TargetDetract2Ball"), base.gameObject.transform.position, Quaternion.identity);
						if (!this.fireBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.detractBall);
							this.DestroySingle(base.gameObject, 0.1f);
							this.DestroySingle(other.gameObject, 0.1f);
							mainscript.Instance.targetBalls = true;
						}
					}
					if (other.gameObject.tag == "detract1Ball" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TargetDetract1Ball"), base.gameObject.transform.position, Quaternion.identity);
						if (!this.fireBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.detractBall);
							this.DestroySingle(base.gameObject, 0.1f);
							this.DestroySingle(other.gameObject, 0.1f);
							mainscript.Instance.targetBalls = true;
						}
					}
					// A black hole removes only the shot; the hole stays, and a destroy effect is
					// spawned at its position.
					if (other.gameObject.tag == "black_hole" && GamePlay.Instance.GameStatus == GameState.Playing && !this.fireBall)
					{
						UnityEngine.Object.Instantiate(Resources.Load("Particles/mine_bubble_destroy"), other.transform.position, Quaternion.identity);
						SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.blackHole);
						this.DestroySingle(base.gameObject, 0.1f);
					}
					// Any tag containing "Bomb" explodes the target with radius 0.9 and sets both
					// bombBall and isBombExploded. There is no fireBall test, so fire balls
					// trigger it too.
					if (other.gameObject.tag.Contains("Bomb") && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						this.bombBall = true;
						other.gameObject.GetComponent<ball>().DestroyAround(0.9f);
						this.DestroySingle(base.gameObject, 0.1f);
						mainscript.Instance.isBombExploded = true;
					}
					// This and the dynamite effect block below both match "dynamite" in the same
					// call. This one removes the shot and explodes the target; the later one hides
					// its first child and plays the effect.
					if (other.gameObject.tag == "dynamite" && GamePlay.Instance.GameStatus == GameState.Playing && !this.fireBall)
					{
						this.DestroySingle(base.gameObject, 0.1f);
						other.GetComponent<ball>().DestroyAround(1f);
						// tagColor is static and shared by every ball. Setting it to "dynamite" or
						// "lava" keeps the colour step below from overwriting it.
						ball.tagColor = "dynamite";
					}
					// The target spreads as ivy only if its ivyBall flag is not yet set, the shot
					// is not a fire ball and no slot holds GROW. The GROW test keeps a grow shot
					// from being handled twice, since the GROW power-up case calls ivyFindBall
					// itself.
					if (other.gameObject.tag == "ivy" && GamePlay.Instance.GameStatus == GameState.Playing && !other.gameObject.GetComponent<ball>().ivyBall && !this.fireBall && this.PowerUp != Powerups.GROW && this.PowerUp2 != PowerupsTwo.GROW && this.PowerUp3 != PowerupsThree.GROW && this.PowerUp4 != PowerupsFour.GROW)
					{
						SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.ivy);
						other.GetComponent<ball>().ivyFindBall(other.gameObject, other.gameObject, false);
						this.DestroySingle(base.gameObject, 0.1f);
					}
					// Lava removes the shot and clears a radius of 2 around the target; the "lava"
					// tagColor then blocks later colour updates in the same way as dynamite.
					if (other.gameObject.tag == "lava" && GamePlay.Instance.GameStatus == GameState.Playing && !this.fireBall)
					{
						this.DestroySingle(base.gameObject, 0.1f);
						other.GetComponent<ball>().DestroyAroundLava(2f);
						ball.tagColor = "lava";
					}
					// An absorber only swallows the shot while the static Grid.eatBallActive is
					// set, and then both balls are removed; the effect block further down uses the
					// same condition.
					if (other.gameObject.tag.Contains("eatBall") && GamePlay.Instance.GameStatus == GameState.Playing && Grid.eatBallActive)
					{
						this.DestroySingle(base.gameObject, 0.1f);
						this.DestroySingle(other.gameObject, 0.1f);
					}
					// From here on the blocks only add particles, sounds or hidden children. Their
					// inner test, !fireBall || !colorBall, is false only when the shot is both a
					// fire ball and a colour ball, and that is the one case that skips them.
					if (other.gameObject.tag == "unbreakable" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/resin_bubble_destroy1"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.resin);
						}
					}
					if (other.gameObject.tag == "wallBall" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							// wallBalleffect is set on the first wall contact, so a shot touching
							// several wall balls, or the same one twice, spawns the effect and
							// sound only once.
							if (!this.wallBalleffect)
							{
								this.wallBalleffect = true;
								UnityEngine.Object.Instantiate(Resources.Load("Particles/screw_bubble_destroy1"), other.transform.position, Quaternion.identity);
								SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.lava);
							}
						}
					}
					// Hides the target's first child, so a dynamite or ice target must have at
					// least one child for GetChild(0) to succeed.
					if (other.gameObject.tag == "dynamite" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
							UnityEngine.Object.Instantiate(Resources.Load("Particles/dynamite_bubble01_destroy"), other.transform.position, Quaternion.identity);
						}
					}
					if (other.gameObject.tag == "ice" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
							UnityEngine.Object.Instantiate(Resources.Load("Particles/ice_bubble_destroy"), other.transform.position, Quaternion.identity);
						}
					}
					if (other.gameObject.tag == "lava" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							UnityEngine.Object.Instantiate(Resources.Load("Particles/potion_bubble_destroy1"), other.transform.position, Quaternion.identity);
						}
					}
					if (other.gameObject.tag == "ivy_bubble" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							UnityEngine.Object.Instantiate(Resources.Load("Particles/ivy_bubble_destroy2"), other.transform.position, Quaternion.identity);
						}
					}
					if (other.gameObject.tag.Contains("eatBall") && GamePlay.Instance.GameStatus == GameState.Playing && Grid.eatBallActive)
					{
						if (!this.fireBall || !this.colorBall)
						{
							UnityEngine.Object.Instantiate(Resources.Load("Particles/absorber_bubble_destroy"), other.transform.position, Quaternion.identity);
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.bubble);
						}
					}
					// The five web blocks share one pattern. Each plays the spider sound and
					// parents a cobweb effect to the target, so it moves and is destroyed with it.
					// It then gives the effect's first child the sprite loaded under the same name
					// as the tag, for example "FixedBallred".
					if (other.gameObject.tag == "FixedBallred" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.spider);
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/cobweb_bubble"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
							effect.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FixedBallred");
						}
					}
					if (other.gameObject.tag == "FixedBallblue" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.spider);
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/cobweb_bubble"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
							effect.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FixedBallblue");
						}
					}
					if (other.gameObject.tag == "FixedBallyellow" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.spider);
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/cobweb_bubble"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
							effect.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FixedBallyellow");
						}
					}
					if (other.gameObject.tag == "FixedBallpurple" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.spider);
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/cobweb_bubble"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
							effect.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FixedBallpurple");
						}
					}
					if (other.gameObject.tag == "FixedBallgreen" && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						if (!this.fireBall || !this.colorBall)
						{
							SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.spider);
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/cobweb_bubble"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
							effect.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FixedBallgreen");
						}
					}
					// For key balls the bubble sound plays on every shot, while the parented key
					// effect follows the usual two-flag test.
					if ((other.gameObject.tag == "keyblue" || other.gameObject.tag == "keygreen" || other.gameObject.tag == "keypurple" || other.gameObject.tag == "keyred" || other.gameObject.tag == "keyyellow") && GamePlay.Instance.GameStatus == GameState.Playing)
					{
						SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.bubble);
						if (!this.fireBall || !this.colorBall)
						{
							GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Particles/key_bubble"), other.transform.position, Quaternion.identity) as GameObject;
							effect.transform.parent = other.gameObject.transform;
						}
					}
					// tagColor is taken from this shot's own tag only when it holds none of the
					// five special values and the tag is one of the five plain colours. Example:
					// once a lava hit sets "lava", a later "red" shot leaves it as "lava"; if
					// tagColor is "blue", the same shot changes it to "red". Other tags leave it
					// unchanged.
					if (ball.tagColor != "fireball" && ball.tagColor != "colorball" && ball.tagColor != "rainbowball" && ball.tagColor != "dynamite" && ball.tagColor != "lava")
					{
						switch (base.gameObject.tag)
						{
						case "red":
							ball.tagColor = "red";
							break;
						case "yellow":
							ball.tagColor = "yellow";
							break;
						case "blue":
							ball.tagColor = "blue";
							break;
						case "green":
							ball.tagColor = "green";
							break;
						case "purple":
							ball.tagColor = "purple";
							break;
						}
					}
					// A shot that is not a fire ball stops against the target, and StopBall starts
					// pullToMesh toward it. A wall-ball target stops the shot here only if it is a
					// rainbow ball, which also takes the "wallBall" tag; no other shot touching a
					// wall ball is stopped in this handler.
					if (!this.fireBall)
					{
						if (other.gameObject.tag != "wallBall")
						{
							// A rainbow ball takes the target's colour. Web and key tags map to
							// their base colour, for example "keyred" to "red". Any other tag is
							// copied as is, including "ivy" set by a grow shot above.
							if (this.rainbowBall)
							{
								string tag = other.gameObject.tag;
								if (tag == "FixedBallred" || tag == "keyred")
								{
									base.gameObject.tag = "red";
									ball.tagColor = base.gameObject.tag;
								}
								else if (tag == "FixedBallyellow" || tag == "keyyellow")
								{
									base.gameObject.tag = "yellow";
									ball.tagColor = base.gameObject.tag;
								}
								else if (tag == "FixedBallblue" || tag == "keyblue")
								{
									base.gameObject.tag = "blue";
									ball.tagColor = base.gameObject.tag;
								}
								else if (tag == "FixedBallgreen" || tag == "keygreen")
								{
									base.gameObject.tag = "green";
									ball.tagColor = base.gameObject.tag;
								}
								else if (tag == "FixedBallpurple" || tag == "keypurple")
								{
									base.gameObject.tag = "purple";
									ball.tagColor = base.gameObject.tag;
								}
								else
								{
									base.gameObject.tag = other.gameObject.tag;
									ball.tagColor = base.gameObject.tag;
								}
							}
							// StopBall clears setTarget, so later trigger contacts from this ball
							// no longer enter this branch.
							this.StopBall(true, other.transform);
						}
						else if (other.gameObject.tag == "wallBall" && this.rainbowBall)
						{
							base.gameObject.tag = other.gameObject.tag;
							ball.tagColor = base.gameObject.tag;
							this.StopBall(true, other.transform);
						}
					}
					else
					{
						// A fire ball passes tags containing any of these words without losing
						// charge. The return also skips every power-up step below.
						if (other.gameObject.tag.Contains("animal") || other.gameObject.tag.Contains("empty") || other.gameObject.tag.Contains("centerball") || other.gameObject.tag.Contains("Cage") || other.gameObject.tag.Contains("Chameleon") || other.gameObject.tag.Contains("GiantBall"))
						{
							return;
						}
						// fireBallLimit counts the hits a fire ball has left. Example: starting at
						// 3, the first two hits drop it to 2 and then 1, and each target is
						// removed while the shot is not stopped. The third hit drops it to 0, so
						// the ball stops, removes fireballArray and is destroyed one second later;
						// the power-up steps still run afterwards.
						this.fireBallLimit--;
						if (this.fireBallLimit > 0)
						{
							this.DestroySingle(other.gameObject, 1E-12f);
						}
						else
						{
							// The first child is destroyed only while it is active in the
							// hierarchy; GetChild(0) still needs a child to exist.
							if (base.gameObject.transform.GetChild(0).gameObject.activeInHierarchy)
							{
								UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(0).gameObject);
							}
							// No target transform is passed, so pullToMesh starts with null.
							this.StopBall(true, null);
							this.destroy(this.fireballArray, 1E-12f);
							UnityEngine.Object.Destroy(base.gameObject, 1f);
						}
					}
					// Each of the four slots is checked on its own, so a shot with several slots
					// set applies all of them. The switch compares the enum member's name, and any
					// value other than FIRE, GROW, WATER or VENDA only runs ClosePowerups. Effects
					// centre on the target: FIRE clears radius 1.5, WATER calls DestroyLineWater,
					// GROW retags the target as ivy and spreads it, and VENDA makes two
					// DestroyCross calls with 5 and two different line names.
					if (this.powerUp != Powerups.NONE)
					{
						switch (this.powerUp.ToString())
						{
						case "FIRE":
							other.GetComponent<ball>().DestroyAroundFire(1.5f);
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "GROW":
							this.DestroySingle(base.gameObject, 0.1f);
							other.gameObject.tag = "ivy";
							other.GetComponent<ball>().ivyFindBall(other.gameObject, other.gameObject, false);
							break;
						case "WATER":
							other.gameObject.GetComponent<ball>().DestroyLineWater();
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "VENDA":
							// Only the first slot's VENDA clears the shot's sprite before the
							// cross; ClosePowerups clears it afterwards for every slot anyway.
							base.gameObject.GetComponent<SpriteRenderer>().sprite = null;
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "ulline");
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "urline");
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						}
						// ClosePowerups hides the sprite and children but leaves powerUp as it
						// was, so the slot still reads as set after it returns.
						this.ClosePowerups();
					}
					// Slots two to four repeat the first, except that GROW sets the tag before
					// removing the shot and VENDA leaves the sprite to ClosePowerups.
					if (this.powerUp2 != PowerupsTwo.NONE)
					{
						switch (this.powerUp2.ToString())
						{
						case "FIRE":
							other.GetComponent<ball>().DestroyAroundFire(1.5f);
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "GROW":
							other.gameObject.tag = "ivy";
							this.DestroySingle(base.gameObject, 0.1f);
							other.GetComponent<ball>().ivyFindBall(other.gameObject, other.gameObject, false);
							break;
						case "WATER":
							other.gameObject.GetComponent<ball>().DestroyLineWater();
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "VENDA":
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "ulline");
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "urline");
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						}
						this.ClosePowerups();
					}
					if (this.powerUp3 != PowerupsThree.NONE)
					{
						switch (this.powerUp3.ToString())
						{
						case "FIRE":
							other.GetComponent<ball>().DestroyAroundFire(1.5f);
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "GROW":
							other.gameObject.tag = "ivy";
							this.DestroySingle(base.gameObject, 0.1f);
							other.GetComponent<ball>().ivyFindBall(other.gameObject, other.gameObject, false);
							break;
						case "WATER":
							other.gameObject.GetComponent<ball>().DestroyLineWater();
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "VENDA":
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "ulline");
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "urline");
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						}
						this.ClosePowerups();
					}
					if (this.powerUp4 != PowerupsFour.NONE)
					{
						switch (this.powerUp4.ToString())
						{
						case "FIRE":
							other.GetComponent<ball>().DestroyAroundFire(1.5f);
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "GROW":
							other.gameObject.tag = "ivy";
							this.DestroySingle(base.gameObject, 0.1f);
							other.GetComponent<ball>().ivyFindBall(other.gameObject, other.gameObject, false);
							break;
						case "WATER":
							other.gameObject.GetComponent<ball>().DestroyLineWater();
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						case "VENDA":
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "ulline");
							other.GetComponent<ball>().DestroyCross(other.gameObject, 5, "urline");
							this.DestroySingle(base.gameObject, 0.1f);
							break;
						}
						this.ClosePowerups();
					}
				}
			}
			else if (other.gameObject.name.IndexOf("ball") == 0 && this.setTarget && this.name.IndexOf("bug") == 0)
			{
				if (other.gameObject.tag == base.gameObject.tag)
				{
					UnityEngine.Object.Destroy(other.gameObject);
				}
			}
			else
			{
				// Touching the top border counts as a landing only in the listed modes and only
				// once. StopBall sets findMesh and clears setTarget, and either one keeps a second
				// contact from repeating it.
				if (other.gameObject.name == "TopBorder" && this.setTarget)
				{
					if (LevelData.mode == ModeGame.Normal || LevelData.mode == ModeGame.ClearAll || LevelData.mode == ModeGame.Animals || LevelData.mode == ModeGame.Key || LevelData.mode == ModeGame.SpiderWeb || LevelData.mode == ModeGame.Egg || LevelData.mode == ModeGame.GiantBall)
					{
						if (!this.findMesh)
						{
							base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
							this.StopBall(true, null);
							Debug.LogError("FireBall Status: " + this.fireBall);
							if (this.fireBall)
							{
								this.destroy(this.fireballArray, 1E-12f);
								Debug.LogError(" destroy( fireballArray");
							}
							// With no target ball, the power-ups centre on the shot itself, using
							// the same radii and counts as a ball hit.
							if (this.powerUp != Powerups.NONE)
							{
								switch (this.powerUp.ToString())
								{
								case "FIRE":
									base.GetComponent<ball>().DestroyAroundFire(1.5f);
									break;
								case "GROW":
									base.GetComponent<ball>().ivyFindBall(base.gameObject, base.gameObject, false);
									break;
								case "WATER":
									base.gameObject.GetComponent<ball>().DestroyLineWater();
									break;
								case "VENDA":
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "ulline");
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "urline");
									break;
								}
								this.ClosePowerups();
							}
							if (this.powerUp2 != PowerupsTwo.NONE)
							{
								switch (this.powerUp2.ToString())
								{
								case "FIRE":
									base.GetComponent<ball>().DestroyAroundFire(1.5f);
									break;
								case "GROW":
									base.GetComponent<ball>().ivyFindBall(base.gameObject, base.gameObject, false);
									break;
								case "WATER":
									base.gameObject.GetComponent<ball>().DestroyLineWater();
									break;
								case "VENDA":
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "ulline");
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "urline");
									break;
								}
								this.ClosePowerups();
							}
							if (this.powerUp3 != PowerupsThree.NONE)
							{
								switch (this.powerUp3.ToString())
								{
								case "FIRE":
									base.GetComponent<ball>().DestroyAroundFire(1.5f);
									break;
								case "GROW":
									base.GetComponent<ball>().ivyFindBall(base.gameObject, base.gameObject, false);
									break;
								case "WATER":
									base.gameObject.GetComponent<ball>().DestroyLineWater();
									break;
								case "VENDA":
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "ulline");
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "urline");
									break;
								}
								this.ClosePowerups();
							}
							if (this.powerUp4 != PowerupsFour.NONE)
							{
								switch (this.powerUp4.ToString())
								{
								case "FIRE":
									base.GetComponent<ball>().DestroyAroundFire(1.5f);
									break;
								case "GROW":
									base.GetComponent<ball>().ivyFindBall(base.gameObject, base.gameObject, false);
									break;
								case "WATER":
									base.gameObject.GetComponent<ball>().DestroyLineWater();
									break;
								case "VENDA":
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "ulline");
									base.GetComponent<ball>().DestroyCross(base.gameObject, 5, "urline");
									break;
								}
								this.ClosePowerups();
							}
							// Only a set first slot removes the shot here. A shot with power-ups
							// only in slots two to four stays in place after ClosePowerups has
							// hidden its sprite and children.
							if (this.powerUp != Powerups.NONE)
							{
								this.DestroySingle(base.gameObject, 0.1f);
							}
						}
					}
				}
				else if (other.gameObject.name == "FallOutBallBorder")
				{
					UnityEngine.Object.Destroy(base.gameObject);
					if (this.PowerUp == Powerups.NONE)
					{
						LevelData.LimitAmount--;
					}
				}
			}
		}
	}

	/// <summary>
	/// Blanks the ball's sprite and deactivates every child. The GameObject and its power-up fields
	/// are left as they are. It runs after each applied slot, so one hit can call it up to four
	/// times.
	/// </summary>
	private void ClosePowerups()
	{
		base.GetComponent<SpriteRenderer>().sprite = null;
		for (int i = 0; i < base.gameObject.transform.childCount; i++)
		{
			base.gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Ends a shot's flight. It records its position in the static mainscript.lastBall, re-enables
	/// grid colliders through creatorBall, and zeroes the velocity and target. It also clears
	/// setTarget and sets findMesh, the flags the trigger handler checks before it treats a contact
	/// as a hit. The collider becomes a centred 0.5 by 0.5 box.
	/// </summary>
	private void StopBall(bool pulltoMesh = true, Transform otherBall = null)
	{
		this.launched = true;
		mainscript.lastBall = base.gameObject.transform.position;
		creatorBall.Instance.EnableGridColliders();
		this.target = Vector2.zero;
		this.setTarget = false;
		base.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		this.findMesh = true;
		base.GetComponent<BoxCollider2D>().offset = Vector2.zero;
		base.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		// The test compares sprite references, so it matches only when the renderer holds exactly
		// boosts[0]; in that case the ball explodes with radius 1 around itself.
		if (base.GetComponent<SpriteRenderer>().sprite == this.boosts[0])
		{
			base.GetComponent<ball>().DestroyAround(1f);
		}
		// With pulltoMesh true, pullToMesh starts as a coroutine with otherBall, which may be
		// null.
		if (pulltoMesh)
		{
			base.StartCoroutine(this.pullToMesh(otherBall));
		}
	}
}
