/*
 * Runs one pooled basketball's shot and scores it into shared Global state for either the local
 * player or the opponent. Any collision before a basket marks the shot as not flawless, and the
 * first floor contact ends the shot: a miss clears streaks and flame multipliers, tutorial
 * failures are reported, and the ball is despawned a second later. Passing through the PowerUp
 * trigger only arms isConsumePowerUp, and passing through the Net trigger scores the basket. The
 * score is 2 × (2 if flawless) × score multiplier × power multiplier, and it also feeds a slider
 * that raises the power multiplier. After each basket, CheckFlamesPowerUp updates the shared net
 * flames and the 2x/4x streak multipliers.
 */
using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour
{
    /// <summary>
    /// Guards the floor branch so that only the first floor contact ends the shot.
    /// </summary>
    private bool isCollidedToFloor;
    /// <summary>
    /// Set by a scored basket. The tutorial path returns before setting it, so a tutorial shot
    /// still looks like a miss when it lands.
    /// </summary>
    private bool basket;
    /// <summary>
    /// True once anything is hit before the basket, so false means a clean swish worth double.
    /// </summary>
    private bool isNotFlawless;
    /// <summary>
    /// Armed by the PowerUp trigger and spent by a later non-flawless basket or cleared on floor
    /// landing. OnSpawned does not reset it.
    /// </summary>
    private bool isConsumePowerUp;
    private ParticleSystem[] ballFlames;
    private bool isParented;
    public BasketballPlayer player;
    public bool isMyPlayerBall;

    /// <summary>
    /// The next four flags record which one-shot powerup multipliers this ball added, so it removes
    /// exactly those after its basket.
    /// </summary>
    private bool is2xOn;
    private bool is4xOn;

    private bool isOther2xOn;
    private bool isOther4xOn;

    private GameObject ParticleBall;

    private int basketScore;

    private void Awake()
    {
        // Cached once, because the pooled object is reused and keeps its children.
        ballFlames = GetComponentsInChildren<ParticleSystem>();
    }

    /// <summary>
    /// Resets the per-shot state for each reuse from the pool; ownership fields are cleared in
    /// DestroyBall instead.
    /// </summary>
    void OnSpawned()
    {
        foreach (ParticleSystem PS in ballFlames)
        {
            PS.enableEmission = false;
        }
        isCollidedToFloor = false;
        basket = false;
        isNotFlawless = false;
        is2xOn = false;
        is4xOn = false;
        isOther2xOn = false;
        isOther4xOn = false;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!basket)
        {
            // Collisions after a basket do not count, so a made shot that then bounces around
            // stays flawless.
            isNotFlawless = true;
        }

        // Later floor contacts fail this test and fall through to the plain bounce sound.
        if (collision.collider.CompareTag("Floor") && !isCollidedToFloor)
        {
            SoundManager.instance.bounceBoard.Play();
            if (!basket)
            {
                if (Global.IS_TUTORIAL)
                {
                    if (Global.CHECK_TUT_SCORE)
                    {
                        if (!Global.IS_POS1_SUCCESS)
                        {
                            Global.GAME_MANAGER.Pos1Failed();
                        }
                        else if (!Global.IS_POS2_SUCCESS)
                        {
                            Global.GAME_MANAGER.Pos2Failed();   
                        }
                    }
                    // A missed tutorial shot is reported once CHECK_TUT_SCORE allows it: position
                    // 1 fails first, and position 2 only after position 1 has succeeded.
                    StartCoroutine(DestroyBall(1f));
                }
                if (isMyPlayerBall)
                {
                    Global.CONTINUOUS_SHOTS = 0;
                    // The net flames and car animations are shared, so a local miss turns them off
                    // for both sides.
                    foreach (ParticleSystem PS in Global.NET_FLAMES)
                    {
                        PS.enableEmission = false;
                    }
                    foreach (GameObject go in Global.CarsArray)
                    {
                        go.GetComponent<Animation>().enabled = false;
                    }
                    SoundManager.instance.netBurning.Stop();
                    // Each flag removes only the amount its streak added: 4 for the 4x flames and
                    // 2 for the 2x flames.
                    if (Global.IS_4X_FLAMES_ON)
                    {
                        Global.IS_4X_FLAMES_ON = false;
                        Global.SCORE_MULTIPLIER -= 4;
                    }
                    if (Global.IS_2X_FLAMES_ON)
                    {
                        Global.IS_2X_FLAMES_ON = false;
                        Global.SCORE_MULTIPLIER -= 2;
                    }
                    if (Global.IS_ARCADE)
                    {
                        // In arcade mode a missed shot costs one ball.
                        Global.BALLS_REMAINING--;
                    }
                }
                else
                {
                    Global.OTHER_CONTINUOUS_SHOTS = 0;
                    // An opponent miss leaves the shared flames burning while the local player
                    // still has a streak multiplier.
                    if (!Global.IS_2X_FLAMES_ON && !Global.IS_4X_FLAMES_ON)
                    {
                        SoundManager.instance.netBurning.Stop();
                        foreach (ParticleSystem PS in Global.NET_FLAMES)
                        {
                            PS.enableEmission = false;
                        }
                        foreach (GameObject go in Global.CarsArray)
                        {
                            go.GetComponent<Animation>().enabled = false;
                        }
                    }
                    if (Global.IS_OTHER_4X_FLAMES_ON)
                    {
                        Global.IS_OTHER_4X_FLAMES_ON = false;
                        Global.OTHER_SCORE_MULTIPLIER -= 4;
                    }
                    if (Global.IS_OTHER_2X_FLAMES_ON)
                    {
                        Global.IS_OTHER_2X_FLAMES_ON = false;
                        Global.OTHER_SCORE_MULTIPLIER -= 2;
                    }
                }
            }
            else
            {
                if (Global.IS_TUTORIAL)
                {
                    if (Global.CHECK_TUT_SCORE)
                    {
                        if (!Global.IS_POS2_SUCCESS)
                        {
                            Global.GAME_MANAGER.Pos2Failed();
                        }
                    }
                    StartCoroutine(DestroyBall(1f));
                }
            }

            isCollidedToFloor = true;
            isConsumePowerUp = false;
            // Runs for every first floor contact, basket or not, and despawns after one second.
            StartCoroutine(DestroyBall(1f));
        }
        else if (collision.collider.CompareTag("Net"))
        {
            SoundManager.instance.bounceNet.Play();
        }
        else
        {
            SoundManager.instance.bounceBoard.Play();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Net"))
        {
            if (!isMyPlayerBall)
            {
                // A flawless basket takes priority, so an armed powerup is not spent on a swish.
                if (!isNotFlawless)
                {
                    StartCoroutine(ShowText(Global.BOARD_LABEL, "Perfect!!!", 0.8f));
                    Global.OTHER_FLAWLESS_BASKETS++;
                    Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS++;
                    SoundManager.instance.perfect.Play();
                }
                else if(isConsumePowerUp)
                {
                    Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS = 0;
                    isConsumePowerUp = false;
                    // The powerup is applied before basketScore is computed, so its multiplier
                    // counts toward this basket.
                    ConsumePowerUp();
                }
                else
                {
                    Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS = 0;
                }
                basket = true;

                ParticleBall = (GameObject)Instantiate(Global.PARTICLE);
                ParticleBall.transform.localPosition = new Vector3(-0.02549362f, 9.237518f, 38.57926f);

                Global.OTHER_BASKETS++;
                SoundManager.instance.basket.Play();
                // Example: a non-flawless basket with multiplier 0 (clamped to 1) and power 1
                // scores 2×1×1×1 = 2. A flawless one with multiplier 4 and power 2 scores 2×2×4×2
                // = 32.
                basketScore = 2 * (isNotFlawless ? 1 : 2) * (Global.OTHER_SCORE_MULTIPLIER < 1 ? 1 : Global.OTHER_SCORE_MULTIPLIER) * Global.OTHER_POWER_MULTIPLIER;
                // Opponent points are added here only when the player is AI-controlled.
                if (player.isArtificial)
                {
                    Global.OTHER_BASKET_POINTS +=  basketScore;
                }

                // An ordinary basket adds 0.075 and a flawless one 0.15. After 13 ordinary baskets
                // the slider sits at 0.975, so the 14th reaches 1.05. Any excess is lost when the
                // slider is reset to 0.
                Global.GAME_MANAGER.networkPointsSlider.sliderValue += isNotFlawless ? 0.075f : 0.15f;

                // Only scores above the base 2 get a popup.
                if (basketScore > 2)
                {
                    Global.GAME_MANAGER.StartShowOtherPointsCoroutine("+" + basketScore);
                }
                if (Global.GAME_MANAGER.networkPointsSlider.sliderValue >= 1f)
                {
                    Global.OTHER_POWER_MULTIPLIER += 1;
                    Global.GAME_MANAGER.networkPointsSlider.sliderValue = 0f;
                }

                // One-shot powerup multipliers are removed after the single basket they boosted.
                if (isOther2xOn)
                {
                    isOther2xOn = false;
                    Global.OTHER_SCORE_MULTIPLIER -= 2;
                }
                if (isOther4xOn)
                {
                    isOther4xOn = false;
                    Global.OTHER_SCORE_MULTIPLIER -= 4;
                }
                // Tested before the increment, so ball flames appear from the fourth basket in a
                // row. The net flames start one basket earlier because CheckFlamesPowerUp runs
                // after the increment.
                if (Global.OTHER_CONTINUOUS_SHOTS > 2)
                {
                    foreach (ParticleSystem PS in ballFlames)
                    {
                        PS.enableEmission = true;
                    }
                    SoundManager.instance.ballFlames.Play();
                }
                Global.OTHER_CONTINUOUS_SHOTS++;
            }
            else
            {
                if (Global.IS_TUTORIAL)
                {
                    if (Global.CHECK_TUT_SCORE)
                    {
                        if (!Global.IS_POS1_SUCCESS)
                        {
                            // Clearing CHECK_TUT_SCORE stops the later floor landing from also
                            // reporting a failure.
                            Global.CHECK_TUT_SCORE = false;
                            Global.IS_POS1_SUCCESS = true;
                            Global.GAME_MANAGER.Pos1Success();
                        }
                        else if (!Global.IS_POS2_SUCCESS && isConsumePowerUp)
                        {
                            Global.CHECK_TUT_SCORE = false;
                            Global.IS_POS2_SUCCESS = true;
                            Global.BOARD_POWERUP.SetActive(false);
                            Global.BOARD_SPRITE.gameObject.SetActive(false);
                            Global.BOARD_SPRITE.text = string.Empty;
                            Global.GAME_MANAGER.Pos2Success();
                        }
                    }

                    ParticleBall = (GameObject)Instantiate(Global.PARTICLE);
                    ParticleBall.transform.localPosition = new Vector3(-0.02549362f, 9.237518f, 38.57926f);
                    // Tutorial baskets skip scoring, streaks and CheckFlamesPowerUp.
                    return;
                }
                else
                {
                    if (!isNotFlawless)
                    {
                        StartCoroutine(ShowText(Global.BOARD_LABEL, "Perfect!!!", 0.8f));
                        Global.FLAWLESS_BASKETS++;
                        Global.CONTINUOUS_FLAWLESS_SHOTS++;
                        MyCamera.instance.Shake();
                        SoundManager.instance.perfect.Play();
                    }
                    else if (isConsumePowerUp)
                    {
                        Global.CONTINUOUS_FLAWLESS_SHOTS = 0;
                        isConsumePowerUp = false;
                        // Only the local player's consumed powerups are counted in BONUS.
                        Global.BONUS++;
                        ConsumePowerUp();
                    }
                    else
                    {
                        Global.CONTINUOUS_FLAWLESS_SHOTS = 0;
                    }
                    basket = true;

                    ParticleBall = (GameObject)Instantiate(Global.PARTICLE);
                    ParticleBall.transform.localPosition = new Vector3(-0.02549362f, 9.237518f, 38.57926f);

                    Global.BASKETS++;
                    // Same formula as the opponent's, but built from the local player's
                    // multipliers.
                    basketScore = 2 * (isNotFlawless ? 1 : 2) * (Global.SCORE_MULTIPLIER < 1 ? 1 : Global.SCORE_MULTIPLIER) * Global.POWER_MULTIPLIER;
                    Global.BASKET_POINTS +=  basketScore;
                    SoundManager.instance.basket.Play();
                    // Reported right after BASKET_POINTS is updated, so the new total is included.
                    player.ReportScore();
                    if (basketScore > 2)
                    {
                        Global.GAME_MANAGER.StartShowPointsCoroutine("+" + basketScore);
                    }

                    Global.GAME_MANAGER.pointsSlider.sliderValue += isNotFlawless ? 0.075f : 0.15f;
                    if (Global.GAME_MANAGER.pointsSlider.sliderValue >= 1f)
                    {
                        Global.POWER_MULTIPLIER += 1;
                        Global.GAME_MANAGER.pointsSlider.sliderValue = 0f;
                    }
                    if (is2xOn)
                    {
                        is2xOn = false;
                        Global.SCORE_MULTIPLIER -= 2;
                    }
                    if (is4xOn)
                    {
                        is4xOn = false;
                        Global.SCORE_MULTIPLIER -= 4;
                    }
                    if (Global.CONTINUOUS_SHOTS > 2)
                    {
                        foreach (ParticleSystem PS in ballFlames)
                        {
                            PS.enableEmission = true;
                        }
                        SoundManager.instance.ballFlames.Play();
                    }
                    Global.CONTINUOUS_SHOTS++;
                }
            }
            // Runs after the streak counter has been incremented for this basket.
            CheckFlamesPowerUp();
        }
        else if (other.CompareTag("PowerUp"))
        {
            // Only arms the powerup; nothing is applied until a basket.
            isConsumePowerUp = true;
        }
    }

    /// <summary>
    /// Stops the powerup coroutine and hides the board powerup and its label first, and restarts
    /// the coroutine last. ACTIVE_POWERUP values that match no branch still get the text and the
    /// restart.
    /// </summary>
    private void ConsumePowerUp()
    {
        Global.GAME_MANAGER.StopPowerUpCoroutine();
        Global.BOARD_POWERUP.SetActive(false);
        Global.BOARD_SPRITE.gameObject.SetActive(false);
        Global.BOARD_SPRITE.text = string.Empty;

        if (Global.ACTIVE_POWERUP == "ExtraBall")
        {
            SoundManager.instance.Epic.Play();
            Global.BALLS_REMAINING++;
            Global.GAME_MANAGER.StartShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        else if (Global.ACTIVE_POWERUP == "ExtraTime")
        {
            Global.TIME_REMAINING += 10;
            Global.GAME_MANAGER.StartShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        else if (Global.ACTIVE_POWERUP == "2x")
        {
            if (isMyPlayerBall)
            {
                SoundManager.instance.welldone.Play();
                is2xOn = true;
                Global.SCORE_MULTIPLIER += 2;
                // Shows the projected score for this shot, using the multiplier that already
                // includes the +2.
                Global.GAME_MANAGER.StartShowTextCoroutine(2 * (isNotFlawless ? 1 : 2) * Global.SCORE_MULTIPLIER * Global.POWER_MULTIPLIER + string.Empty);
            }
            else
            {
                isOther2xOn = true;
                Global.OTHER_SCORE_MULTIPLIER += 2;
                Global.GAME_MANAGER.StartOtherShowTextCoroutine(2 * (isNotFlawless ? 1 : 2) * Global.OTHER_SCORE_MULTIPLIER * Global.OTHER_POWER_MULTIPLIER + string.Empty);
            }
        }
        else if (Global.ACTIVE_POWERUP == "4x")
        {
            if (isMyPlayerBall)
            {
                SoundManager.instance.Amezing.Play();
                is4xOn = true;
                Global.SCORE_MULTIPLIER += 4;
                Global.GAME_MANAGER.StartShowTextCoroutine(2 * (isNotFlawless ? 1 : 2) * Global.SCORE_MULTIPLIER * Global.POWER_MULTIPLIER + string.Empty);
            }
            else
            {
                isOther4xOn = true;
                Global.OTHER_SCORE_MULTIPLIER += 4;
                Global.GAME_MANAGER.StartOtherShowTextCoroutine(2 * (isNotFlawless ? 1 : 2) * Global.OTHER_SCORE_MULTIPLIER * Global.OTHER_POWER_MULTIPLIER + string.Empty);
            }
        }
        // For every powerup the active powerup's name is also shown on the shooter's side.
        if (isMyPlayerBall)
        {
            Global.GAME_MANAGER.StartShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        else
        {
            Global.GAME_MANAGER.StartOtherShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        Global.GAME_MANAGER.StartPowerUpCoroutine();
    }

    /// <summary>
    /// The streak multiplier is 2x while CONTINUOUS_SHOTS is above 2, and 4x once
    /// CONTINUOUS_FLAWLESS_SHOTS is also above 2. Going from 2x to 4x first removes the 2, so the
    /// contribution becomes 4 and not 6. Falling from 4x to 2x subtracts 2, leaving 2.
    /// </summary>
    private void CheckFlamesPowerUp()
    {
        if (isMyPlayerBall)
        {
            if (Global.CONTINUOUS_SHOTS > 2)
            {
                CheckAchievements();
                if (Global.CONTINUOUS_FLAWLESS_SHOTS > 2)
                {
                    if (!Global.IS_4X_FLAMES_ON)
                    {
                        if (Global.IS_2X_FLAMES_ON)
                        {
                            Global.IS_2X_FLAMES_ON = false;
                            Global.SCORE_MULTIPLIER -= 2;
                        }
                        // Shown only when switching into 4x, not on every basket while it is
                        // already on.
                        Global.GAME_MANAGER.StartShowTextCoroutine("x 4");
                        Global.SCORE_MULTIPLIER += 4;
                        Global.IS_4X_FLAMES_ON = true;
                        foreach (ParticleSystem PS in Global.NET_FLAMES)
                        {
                            // 4x flames burn at 50 with gravity 0, and 2x flames at 30.
                            PS.emissionRate = 50;
                            PS.gravityModifier = 0;
                        }
                        foreach (GameObject go in Global.CarsArray)
                        {
                            go.GetComponent<Animation>().enabled = true;
                        }
                    }
                }
                else
                {
                    if (!Global.IS_2X_FLAMES_ON)
                    {
                        if (Global.IS_4X_FLAMES_ON)
                        {
                            Global.IS_4X_FLAMES_ON = false;
                            Global.SCORE_MULTIPLIER -= 2;
                            Global.IS_2X_FLAMES_ON = true;
                            foreach (ParticleSystem PS in Global.NET_FLAMES)
                            {
                                PS.emissionRate = 30;
                            }
                            foreach (GameObject go in Global.CarsArray)
                            {
                                go.GetComponent<Animation>().enabled = true;
                            }
                        }
                        else
                        {
                            Global.GAME_MANAGER.StartShowTextCoroutine("x 2");
                            Global.SCORE_MULTIPLIER += 2;
                            Global.IS_2X_FLAMES_ON = true;
                            foreach (ParticleSystem PS in Global.NET_FLAMES)
                            {
                                PS.emissionRate = 30;
                            }
                            foreach (GameObject go in Global.CarsArray)
                            {
                                go.GetComponent<Animation>().enabled = true;
                            }
                        }
                    }
                }
                // Emission and the burning sound are kept on for every basket while the streak
                // lasts; the isPlaying check avoids restarting the sound.
                foreach (ParticleSystem PS in Global.NET_FLAMES)
                {
                    PS.enableEmission = true;
                }
                if (!SoundManager.instance.netBurning.isPlaying)
                {
                    SoundManager.instance.netBurning.Play();
                }
            }
        }
        else
        {
            if (Global.OTHER_CONTINUOUS_SHOTS > 2)
            {
                if (Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS > 2)
                {
                    if (!Global.IS_OTHER_4X_FLAMES_ON)
                    {
                        if (Global.IS_OTHER_2X_FLAMES_ON)
                        {
                            Global.IS_OTHER_2X_FLAMES_ON = false;
                            Global.OTHER_SCORE_MULTIPLIER -= 2;
                        }
                        Global.GAME_MANAGER.StartOtherShowTextCoroutine("x 4");
                        Global.OTHER_SCORE_MULTIPLIER += 4;
                        Global.IS_OTHER_4X_FLAMES_ON = true;
                        foreach (ParticleSystem PS in Global.NET_FLAMES)
                        {
                            PS.emissionRate = 50;
                            PS.gravityModifier = 0;
                        }
                        foreach (GameObject go in Global.CarsArray)
                        {
                            go.GetComponent<Animation>().enabled = true;
                        }
                    }
                }
                else
                {
                    if (!Global.IS_OTHER_2X_FLAMES_ON)
                    {
                        if (Global.IS_OTHER_4X_FLAMES_ON)
                        {
                            Global.IS_OTHER_4X_FLAMES_ON = false;
                            Global.OTHER_SCORE_MULTIPLIER -= 2;
                            Global.IS_OTHER_2X_FLAMES_ON = true;
                            // The opponent's 2x visuals are skipped while the local 4x flames
                            // burn, so the stronger rate of 50 is kept.
                            if (!Global.IS_4X_FLAMES_ON)
                            {
                                foreach (ParticleSystem PS in Global.NET_FLAMES)
                                {
                                    PS.emissionRate = 30;
                                }
                                foreach (GameObject go in Global.CarsArray)
                                {
                                    go.GetComponent<Animation>().enabled = true;
                                }
                            }
                        }
                        else
                        {
                            Global.GAME_MANAGER.StartOtherShowTextCoroutine("x 2");
                            Global.OTHER_SCORE_MULTIPLIER += 2;
                            Global.IS_OTHER_2X_FLAMES_ON = true;
                            if (!Global.IS_4X_FLAMES_ON)
                            {
                                foreach (ParticleSystem PS in Global.NET_FLAMES)
                                {
                                    PS.emissionRate = 30;
                                }
                                foreach (GameObject go in Global.CarsArray)
                                {
                                    go.GetComponent<Animation>().enabled = true;
                                }
                            }
                        }
                    }
                }
                foreach (ParticleSystem PS in Global.NET_FLAMES)
                {
                    PS.enableEmission = true;
                }
                // Unlike the local branch, this re-enables the car animations on every qualifying
                // opponent basket.
                foreach (GameObject go in Global.CarsArray)
                {
                    go.GetComponent<Animation>().enabled = true;
                }
                if (!SoundManager.instance.netBurning.isPlaying)
                {
                    SoundManager.instance.netBurning.Play();
                }
            }
        }
    }

    /// <summary>
    /// Only runs when achievement set 2 is active, and HasKey skips trophies already stored. It is
    /// called only after CONTINUOUS_SHOTS exceeds 2, so BBAchieve21 needs five baskets in a row and
    /// BBAchieve24 needs three flawless ones.
    /// </summary>
    private void CheckAchievements()
    {
        if (PlayerPrefs.GetInt("BBCurrentAchievmentSet") == 2)
        {

            if (!PlayerPrefs.HasKey("BBAchieve21"))
            {
                if (Global.CONTINUOUS_SHOTS > 4)
                {
                    Global.GAME_MANAGER.AchieveTrophy("BBAchieve21");
                }
            }
            if (!PlayerPrefs.HasKey("BBAchieve24"))
            {
                if (Global.CONTINUOUS_FLAWLESS_SHOTS > 2)
                {
                    Global.GAME_MANAGER.AchieveTrophy("BBAchieve24");
                }
            }

        }
    }

    IEnumerator DestroyBall(float time)
    {
        yield return new WaitForSeconds(time);
        // Ownership is cleared before despawning, so a reused ball is unowned until it is assigned
        // again.
        isMyPlayerBall = false;
        player = null;
        PoolManager.Pools["Ball"].Despawn(transform);
    }

    IEnumerator ShowText(UILabel label, string text, float time)
    {
        label.text = text;
        yield return new WaitForSeconds(time);
        // Clears the label after the delay even if other text was written to it meanwhile.
        label.text = string.Empty;
    }
}
