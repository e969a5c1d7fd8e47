/*
 * Checks the menu-side scenes by opening each one with Play.Open, driving it with text commands
 * through Program.Run, and then reading animator flags, PlayerPrefs, found objects and captured
 * console output. Play.Open wipes PlayerPrefs and runs the first frames, so a setting written in
 * one step is only read back later in the same test. Waits advance game time so that delayed scene
 * loads, animations and self-destroying effects finish before the assertions run.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LaunchFadesTheCurtainThenLoadsTheScene()
    {
        Play.Open("menuScene");
        // Clicking LaunchStore only sets the curtain's fadeOut flag, and the menu is still the
        // active scene, so the load waits behind the fade.
        Program.Run("click Curtain LaunchStore");
        Assert.True(Play.Get<Animator>("Curtain").GetBool("fadeOut"));
        Assert.Equal("menuScene", SceneManager.GetActiveScene().name);

        // A tenth of a second lets the deferred load run: afterwards the haven scene is active,
        // Shop exists and the menu's Title is gone.
        Program.Run("wait 0.1");
        Assert.Equal("havenScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Shop"));
        Assert.Null(GameObject.Find("Title"));
    }

    [Fact]
    public void SettingsAreSavedShownOnTheNextLoadAndSilenceMusicAndEffects()
    {
        Play.Open("menuScene");
        // Play.Open cleared every saved value, so these 1s come from the menu's first launch
        // seeding Capacity and DeepTank; an unset key would return the default 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Capacity", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("DeepTank", 0));
        var music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        // With no sound settings saved, music plays at volume 0.2, SoundOn is shown and SoundOff
        // is hidden.
        Assert.Equal(0.2f, music.volume);
        Assert.NotNull(GameObject.Find("SoundOn"));
        Assert.Null(GameObject.Find("SoundOff"));

        // Each GetInt below defaults to 1, so an unset key would read as on; reading 0 proves that
        // the clicks wrote the keys.
        Program.Run("click Settings SetSoundOff");
        Program.Run("click Settings SetMusicOff");
        Assert.Equal(0, PlayerPrefs.GetInt("isSoundOn", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("isMusicOn", 1));
        // Relaunching the menu rebuilds it from the saved values, so the Off toggles appear and
        // the tagged music source drops to volume 0.
        Program.Run("click Curtain LaunchMenu");
        Program.Run("wait 0.1");
        Assert.Null(GameObject.Find("SoundOn"));
        Assert.NotNull(GameObject.Find("SoundOff"));
        Assert.Null(GameObject.Find("MusicOn"));
        Assert.NotNull(GameObject.Find("MusicOff"));
        Assert.Equal(0f, GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume);

        Program.Run("click Curtain LaunchSurvival");
        Program.Run("wait 0.1");
        // The drown effect prefab is reached through the spawner's swimmer prefab and instantiated
        // by hand, so the check is that the effect's own AudioSource applies the sound setting on
        // its first frame.
        var prefab = Play.Get<EnemySpawner>("Spawner").swimmer.GetComponent<EnemyMovement>().drownEffect;
        var effect = UnityEngine.Object.Instantiate(prefab, Vector3.one, Quaternion.identity);
        Engine.Frame(0.02f);
        Assert.Equal(0f, effect.GetComponent<AudioSource>().volume);
        // After one second the effect has destroyed itself; Unity's overloaded == makes a
        // destroyed object compare equal to null.
        Engine.Run(1);
        Assert.True(effect == null);
    }

    [Fact]
    public void OpeningADrawerClosesTheOpenOne()
    {
        Play.Open("modeScene");
        // Only one drawer stays open: toggling the bottom drawer sets close on the open top
        // drawer, while the untouched middle drawer gets no close flag.
        Program.Run("click Drawers toggleTop");
        Assert.True(Play.Get<Animator>("DrawerTop").GetBool("open"));
        Program.Run("click Drawers toggleBottom");
        Assert.True(Play.Get<Animator>("DrawerTop").GetBool("close"));
        Assert.True(Play.Get<Animator>("DrawerBottom").GetBool("open"));
        Assert.False(Play.Get<Animator>("DrawerMiddle").GetBool("close"));
    }

    [Fact]
    public void CarouselTurnsAQuarterEitherWay()
    {
        Play.Open("modeScene");
        var carousel = GameObject.Find("Carousel").transform;
        // A quarter turn clockwise about z is the quaternion with z = -sin(45°) = -sqrt(0.5);
        // turning back left restores the identity with w = 1. Four decimals absorb float error
        // from the timed turn.
        Program.Run("click Carousel GoRight");
        Program.Run("wait 1");
        Assert.Equal(-Math.Sqrt(0.5), carousel.rotation.z, 4);
        Program.Run("click Carousel GoLeft");
        Program.Run("wait 1");
        Assert.Equal(1, carousel.rotation.w, 4);
    }

    [Fact]
    public void CampaignReadsTheSavedLevelAndSavesTheNext()
    {
        // Level 4 is saved before the scene loads, so CampainManager reads it at start; nextLevel
        // then stores 5 under the same key.
        Play.Open("storyScene", ("currentCampainLevel", 4));
        Assert.Equal(4, CampainManager.currentLevel);
        Program.Run("click Campaign nextLevel");
        Assert.Equal(5, PlayerPrefs.GetInt("currentCampainLevel", 0));
    }

    [Fact]
    public void ChallangesAskToUnlockTheFeatureFirst()
    {
        Play.Open("challangesScene");
        // Play.Output redirects Console.Out during the click so the printed notice can be matched.
        Assert.Contains("You need to unlock this feature first", Play.Output(() => Program.Run("click Challanges LaunchChallange")));
    }

    [Fact]
    public void AdsShowOnceLoaded()
    {
        // Opening the score scene already requests a rewarded video, and its loaded event is
        // printed during Play.Open itself.
        string loading = Play.Output(() => Play.Open("scoreScene"));
        Assert.Contains("HandleRewardBasedVideoLoaded event received", loading);
        var ads = Play.Get<AdmobManager>("Ads");
        // The new ids have no effect on requests already made and apply only to later ones, as the
        // second interstitial and the second video show.
        ads.interAD = "interstitial-2";
        ads.adUnitId = "video-2";
        // OnClickShowBanner toggles: the first click shows the placeholder banner at the bottom,
        // the second removes it.
        Assert.Contains("ad: banner YOUR_BANNER_AD_UNIT_ID at Bottom", Play.Output(() => Program.Run("click Ads OnClickShowBanner")));
        Assert.StartsWith("ad: banner YOUR_BANNER_AD_UNIT_ID removed", Play.Output(() => Program.Run("click Ads OnClickShowBanner")));
        // Once closed, each ad is requested again, under the id now set on the component.
        Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", Play.Output(() => Program.Run("click Ads OnClickShowInterstitial")));
        Assert.Contains("ad: interstitial interstitial-2", Play.Output(() => Program.Run("click Ads OnClickShowInterstitial")));

        // One rewarded video prints its events in order, Opened before Started and Rewarded before
        // Closed, with a reward amount of 1.
        string video = Play.Output(() => Program.Run("click Ads OnClickLoadRewardAd"));
        Assert.Contains("HandleRewardBasedVideoRewarded event received for 1 reward", video);
        Assert.True(video.IndexOf("Opened") < video.IndexOf("Started") && video.IndexOf("Rewarded") < video.IndexOf("Closed"));
        Assert.Contains("ad: rewarded video video-2", Play.Output(() => Program.Run("click Ads OnClickLoadRewardAd")));
        // ShowRewardAdUnity prints its own video line, whatever ids are set above.
        Assert.Contains("ad: Unity Ads video", Play.Output(() => Program.Run("click Ads ShowRewardAdUnity")));
    }

    [Fact]
    public void TitleShakeScalesAndTiltsEachGlyphWithinBounds()
    {
        Play.Open("menuScene");
        Program.Run("wait 0.2");
        var info = Play.Get<TMP_Text>("Title").textInfo;
        // The test treats the meshInfo vertices as the unshaken glyph layout and the mesh's
        // vertices as the shaken result, so the two must differ while keeping the same count.
        Vector3[] before = info.meshInfo[0].vertices, after = info.meshInfo[0].mesh.vertices;
        Assert.Equal(before.Length, after.Length);
        Assert.NotEqual(before, after);
        // Each glyph is a quad of four vertices in which corners 0 and 2 are opposite, so their
        // midpoint is the quad's centre. Every corner's offset from that centre must keep 95 to
        // 105 percent of its length and turn by no more than 0.25 degrees, so a glyph may shift,
        // scale slightly and tilt but not distort.
        for (int i = 0; i < before.Length; i += 4)
        {
            Vector3 centre = (before[i] + before[i + 2]) / 2, shaken = (after[i] + after[i + 2]) / 2;
            for (int k = i; k < i + 4; k++)
            {
                Vector2 corner = before[k] - centre, moved = after[k] - shaken;
                Assert.InRange(moved.magnitude / corner.magnitude, 0.95f, 1.05f);
                double tilt = Math.Atan2(moved.y, moved.x) - Math.Atan2(corner.y, corner.x);
                // IEEERemainder wraps the angle difference into [-π, π], so a corner going from
                // 179.9° to -179.9° counts as 0.2° rather than 359.8°; the bound of 0.25001 allows
                // for rounding.
                Assert.InRange(Math.Abs(Math.IEEERemainder(tilt, 2 * Math.PI)) * Mathf.Rad2Deg, 0, 0.25001);
            }
        }
    }
}
