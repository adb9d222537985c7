/*
 * Drives the menu scenes with clicks and scrolls in screen pixels from the top left, then checks
 * saved prefs, shown texts and printed scene loads. A scene change happens at the end of a frame
 * and prints a LoadLevel line, so a test that needs the same menu again uses a scene command or a
 * new Play. Prefs start empty, so any balance or index a test relies on is saved before Play.
 */
using UnityEngine;
using Xunit;

/// <summary>The menus and shops, clicked as a player would on the 960 x 640 screen.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MainMenu_saves_defaults_and_opens_garage_options_and_exit()
    {
        Play("mainMenu");
        // Starting the main menu saves a bots count of 5.
        Assert.Equal(5, PlayerPrefs.GetInt("botsCount"));
        var loadingEffect = Scenes.Get("loadingEffect");

        // The button at (600, 250) saves game mode 0 and loads the garage, with the loading effect
        // shown.
        Assert.Contains("LoadLevel garage", Run("click 600 250"));
        Assert.Equal(0, PlayerPrefs.GetInt("gameMode"));
        Assert.True(PlayerPrefs.HasKey("gameMode"));
        Assert.NotEmpty(loadingEffect.GetComponentsInChildren<Transform>());

        // The button at (600, 450) loads options; for the click at (880, 60) the test expects the
        // command to return false.
        Assert.Contains("LoadLevel options", Run("scene mainMenu", "click 600 450"));
        Run("scene mainMenu");
        Assert.False(Commands.Run("click 880 60"));
    }

    [Fact]
    public void Garage_shows_saved_car_and_cycles_round_the_three()
    {
        PlayerPrefs.SetInt("carIndex", 1);
        Play("garage");
        var garage = Get<changeCarScript>("garage");
        // carIndex counts from 0, so index 1 shows the second car, with its controller enabled.
        Assert.Equal("car2UCPrefab(Clone)", garage.currentVhicle.name);
        Assert.True(garage.currentVhicle.GetComponent<MobileCarController>().enabled);

        // Left twice from car 2 goes to car 1 and wraps to car 3; right from car 3 wraps to car 1.
        Run("click 50 250", "click 50 250");
        Assert.Equal("car3UCPrefab(Clone)", garage.currentVhicle.name);
        Run("click 900 250");
        Assert.Equal("car1UCPrefab(Clone)", garage.currentVhicle.name);

        // One RotateCar call turns both the car and the circle 1° about y.
        garage.RotateCar();
        Assert.Equal(1f, garage.currentVhicle.transform.eulerAngles.y, 3);
        Assert.Equal(1f, garage.circle.transform.eulerAngles.y, 3);
        garage.setCarParameters();
        Assert.Equal(9999999.999f, garage.currentVhicle.GetComponent<UCCarControl>().directBrake);
    }

    [Fact]
    public void Garage_sells_the_locked_first_car_then_goes_on_or_back()
    {
        // The button at (80, 590) goes back to the main menu.
        Assert.Contains("LoadLevel mainMenu", Play("garage", "click 80 590"));
        // With nothing saved the first car shows as locked at 500$, and the go-on button at (860,
        // 590) loads nothing.
        Play("garage", "wait 0.04");
        Assert.True(Active("lockedText"));
        Assert.Equal("500$", Get<GUIText>("carPrice").text);
        Assert.DoesNotContain("LoadLevel", Run("click 860 590"));

        // The buy button asks first; Yes at (360, 400) pays the 500, leaving a saved balance of
        // 999500, and unlocks the car.
        Run("click 480 590");
        Assert.True(Active("buyIt"));
        Run("click 360 400", "wait 0.04");
        Assert.Equal(999500, PlayerPrefs.GetInt("playerMoney"));
        Assert.False(Active("lockedText"));

        // Going on from the second car loads the loading scene with carIndex 1 saved.
        Assert.Contains("LoadLevel loading", Run("click 900 250", "click 860 590"));
        Assert.Equal(1, PlayerPrefs.GetInt("carIndex"));
    }

    [Fact]
    public void Garage_question_closes_on_No_and_too_little_money_on_OK()
    {
        Play("garage");
        var garage = Get<changeCarScript>("garage");
        // No at (600, 400) closes the question and leaves the saved balance at 0.
        Run("click 480 590", "click 600 400");
        Assert.False(garage.isBuyMessage);
        Assert.False(Active("buyIt"));
        Assert.Equal(0, PlayerPrefs.GetInt("playerMoney"));

        // 499 is one short of the price, so buying shows the not-enough message; OK at (490, 400)
        // closes it and the car stays locked.
        garage.playerMoney = 499;
        Run("click 480 590");
        Assert.True(garage.isNotEnough);
        Assert.True(Active("notEnough"));
        Run("click 490 400");
        Assert.False(garage.isNotEnough);
        Assert.False(Active("notEnough"));
        Assert.Equal(1, garage.carLocked[0]);
    }

    [Fact]
    public void CarSpec_reads_the_shown_car_and_its_saved_purchase()
    {
        PlayerPrefs.SetInt("carIndex", 1);
        PlayerPrefs.SetInt("isBought1", 1);
        // Car index 1 with its purchase saved as isBought1; the spec shows that car's figures, and
        // isBought2 is never written.
        Play("garage", "wait 0.04");
        var spec = Get<changeCarScript>("garage").currentVhicle.GetComponent<carSpec>();
        Assert.Equal(new[] { 1400f, 35, 1250, 300 }, new[] { spec.carMass, spec.carMoblility, spec.carStrength, spec.carPower });
        Assert.Equal(1, spec.isBought);
        Assert.Equal(0, PlayerPrefs.GetInt("isBought2"));
    }

    [Fact]
    public void Loading_goes_on_to_the_map_picker()
    {
        // The loading scene moves on to nextcar with no click.
        Assert.Contains("LoadLevel nextcar", Play("loading"));
        Assert.Equal("nextcar", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(2, 10)]
    [InlineData(3, 20)]
    public void MapPicker_buys_and_plays_maps_of_the_saved_mode(int gameMode, int firstLocation)
    {
        // Each mode's maps start at their own location index: 0, 10 or 20.
        PlayerPrefs.SetInt("gameMode", gameMode);
        PlayerPrefs.SetInt("playerMoney", 5000);
        Play("nextcar");
        Assert.Equal("5000", Get<GUIText>("playerMoney").text);

        // The first click at (500, 200) buys that map for 1000 without loading; a second click
        // plays it and saves the mode's next location index.
        Assert.DoesNotContain("LoadLevel", Run("click 500 200"));
        Assert.Equal(4000, PlayerPrefs.GetInt("playerMoney"));
        Assert.Equal("4000", Get<GUIText>("playerMoney").text);
        Assert.Contains("LoadLevel loading", Run("click 500 200"));
        Assert.Equal(firstLocation + 1, PlayerPrefs.GetInt("locationIndex"));

        // Scrolled 420 px, the map at (700, 200) costs 3000, taking 4000 down to 1000; scrolled
        // back, the map at (200, 200) saves the mode's first index.
        Run("scene nextcar", "scroll 420 0", "click 700 200");
        Assert.Equal(1000, PlayerPrefs.GetInt("playerMoney"));
        Run("scroll -420 0", "click 200 200");
        Assert.Equal(firstLocation, PlayerPrefs.GetInt("locationIndex"));
        // The button at (80, 590) goes back to the garage.
        Assert.Contains("LoadLevel garage", Run("scene nextcar", "click 80 590"));
    }

    [Fact]
    public void MapPicker_needs_more_money_than_the_price()
    {
        // A balance equal to the 1000 price buys nothing: the money, the map's key and the loaded
        // scene all stay as they were.
        PlayerPrefs.SetInt("playerMoney", 1000);
        Play("nextcar", "click 500 200");
        Assert.Equal(1000, PlayerPrefs.GetInt("playerMoney"));
        Assert.False(PlayerPrefs.HasKey("mapDerby2open"));
        Assert.Equal("nextcar", Application.loadedLevelName);
    }

    [Fact]
    public void Ad_shows_on_one_start_in_three_and_opens_its_url()
    {
        // Each seed fixes the start's random draw: with 1 the ad is skipped straight to the main
        // menu, with 7 and 5 it shows.
        Random.seed = 1;
        string skipped = Play("ads");
        Assert.Contains("LoadLevel mainMenu", skipped);

        Random.seed = 7;
        Assert.DoesNotContain("LoadLevel mainMenu", Play("ads"));
        // Clicking the ad at (400, 300) opens its link and then the menu; the close button at
        // (210, 130) goes to the menu without opening a link.
        string clicked = Run("click 400 300");
        Assert.Contains("OpenURL https://example.com/game2", clicked);
        Assert.Contains("LoadLevel mainMenu", clicked);

        Random.seed = 5;
        string closed = Play("ads", "click 210 130");
        Assert.DoesNotContain("OpenURL", closed);
        Assert.Contains("LoadLevel mainMenu", closed);
    }

    [Fact]
    public void MoreGames_opens_once_and_unlocks_the_next_two_tracks()
    {
        // The button at (50, 550) opens its page once, saving track0 to track2 as 1 and leaving
        // track3 unset; a second click opens nothing.
        Assert.Contains("OpenURL https://example.com/more-games", Play("mainMenu", "click 50 550"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("track0"), PlayerPrefs.GetInt("track1"), PlayerPrefs.GetInt("track2") });
        Assert.False(PlayerPrefs.HasKey("track3"));
        Assert.DoesNotContain("OpenURL", Run("click 50 550"));
    }

    [Fact]
    public void Click_on_no_button_does_nothing()
    {
        Play("garage");
        // A click away from all buttons prints nothing and keeps the garage loaded.
        Assert.Equal("", Run("click 480 20"));
        Assert.Equal("garage", Application.loadedLevelName);
    }
}
