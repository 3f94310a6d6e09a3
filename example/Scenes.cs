using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: registers the three scenes in build order and builds each in code as Unity would
/// load it, with the public fields set as in the Inspector.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Program loads index 0 first, so StartMenu is the opening scene.
        SceneManager.AddScene("StartMenu", StartMenu);
        SceneManager.AddScene("Level01", Level01);
        SceneManager.AddScene("SaveEarth", SaveEarth);
    }

    static void StartMenu()
    {
        SpaceShipMove rocket = Rocket();
        RocketManagerStartScene manager = new GameObject("Manager").AddComponent<RocketManagerStartScene>();
        manager.rocketAnim = new GameObject("RocketAnim");
        manager.spaceShipMove = rocket;

        PlanetSounds sounds = Sounds();
        PlanetsSetActive planetsSetActive = new GameObject("Planets").AddComponent<PlanetsSetActive>();
        string[] planets = { "Sun", "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune" };
        // Sun at i 0 lands at x -8 and Neptune at i 8 at x 8, the same span as the rocket's
        // boundary.
        for (int i = 0; i < planets.Length; i++)
        {
            // A row above the rocket, two units apart.
            GameObject planet = Box(planets[i], 2f * i - 8f, 3f, 1f);
            // The Inspector's fields are named after the planets in lower case.
            string field = planets[i].ToLower();
            // GetField has no null check here, so PlanetSounds needs a public field for each of
            // the nine names or the build throws, while PlanetsSetActive on the next line skips
            // names it lacks; each clip is named after its field, which is what the stub's
            // PlayOneShot prints.
            typeof(PlanetSounds).GetField(field).SetValue(sounds, new AudioClip { name = field });
            typeof(PlanetsSetActive).GetField(field)?.SetValue(planetsSetActive, planet);
        }
    }

    static void Level01()
    {
        SpaceShipMove rocket = Rocket();
        rocket.asteroidSoundClip = new AudioClip { name = "crash" };

        GameObject manager = new GameObject("Manager");
        RocketManager rocketManager = manager.AddComponent<RocketManager>();
        rocketManager.rocketSoundSource = manager.AddComponent<AudioSource>();
        rocketManager.rocketAnim = new GameObject("RocketAnim");
        rocketManager.spaceShipMove = rocket;
        rocketManager.asteroidsDestroyedText = Label("DestroyedText");
        rocketManager.highScoreText = Label("HighscoreText");
        rocketManager.instructions = new GameObject("Instructions");
        rocketManager.gameOverPanel = new GameObject("GameOverPanel");
        rocket.rocketManager = rocketManager;

        PlanetsMove planets = new GameObject("Planets").AddComponent<PlanetsMove>();
        planets.rocketShip = rocket.gameObject;
        // PlanetsMove gets the rocket's own SpriteRenderer, so a flipX set through either
        // reference is seen by both.
        planets.rocketShipRender = rocket.rocketShipRender;
        planets.planetSpeed = 0.05f;
        rocketManager.planetsMove = planets;

        // One reaches the rocket after 3 s unless it moves; the other falls onto the Boundary.
        Asteroid(0f, 1f);
        Asteroid(6f, 3f);
        // Forty wide and centred on x 0, it reaches from x -20 to 20, under both asteroids.
        Box("Boundary", 0f, -3f, 40f).tag = "Boundary";
    }

    static void SaveEarth()
    {
        // With no rocket here, the camera is made alone and gets no CameraController; Camera.main
        // finds it as the scene's only camera.
        MainCamera();

        GameObject manager = new GameObject("Manager");
        SaveEarthManager saveEarthManager = manager.AddComponent<SaveEarthManager>();
        saveEarthManager.rocketSoundSource = manager.AddComponent<AudioSource>();
        saveEarthManager.asteroidsDestroyedText = Label("DestroyedText");
        saveEarthManager.highScoreText = Label("HighscoreText");
        saveEarthManager.instructions = new GameObject("Instructions");
        saveEarthManager.gameOverPanel = new GameObject("GameOverPanel");

        PlanetSounds sounds = Sounds();
        sounds.saveEarthManager = saveEarthManager;
        sounds.asteroidDestroyedSound = new AudioClip { name = "asteroid" };
        sounds.earth = new AudioClip { name = "earth" };

        // Once removed below, this object gets no Awake, Start, updates or physics; only the
        // copies that Instantiate makes run.
        GameObject asteroid = Box("Asteroid", 0f, 0f, 1f);
        asteroid.tag = "Asteroid";
        // Instantiate copies this Rigidbody2D into each instance, which lets Physics2D.Step test
        // the copies against Earth, a box without one.
        asteroid.AddComponent<Rigidbody2D>();
        AsteroidGameSpeedUp speedUp = asteroid.AddComponent<AsteroidGameSpeedUp>();
        speedUp.whenToSpeedUp = 1f;
        speedUp.byHowMuchToSpeedUp = 0.1f;
        speedUp.maxSpeed = 10f;
        speedUp.asteroidSpinSpeed = 2f;
        // A prefab: kept out of the scene, as Unity keeps it.
        SceneManager.GetActiveScene().GetRootGameObjects().Remove(asteroid);

        SpawnAsteroids spawner = new GameObject("Spawner").AddComponent<SpawnAsteroids>();
        spawner.hazard = asteroid;
        spawner.xCoordinateLeft = -4f;
        spawner.xCoordinateRight = 4f;
        spawner.yCoordinateUp = 6f;
        spawner.spawnWaitTime = 2f;

        // Earth has no Rigidbody2D, so it only meets objects that have one, such as the asteroid
        // copies; 12 wide at y -4, it spans x -6 to 6, wider than the spawner's -4 to 4.
        Box("Earth", 0f, -4f, 12f).AddComponent<StopGameCollider>().saveEarthManager = saveEarthManager;
    }

    // The rocket at the centre, its flame and the camera that follows it.
    static SpaceShipMove Rocket()
    {
        // The rocket has no Rigidbody2D, so its collisions are found only through bodies such as
        // the asteroids.
        GameObject rocket = Box("Rocket", 0f, 0f, 1f);
        rocket.AddComponent<AudioSource>();
        SpaceShipMove spaceShipMove = rocket.AddComponent<SpaceShipMove>();
        spaceShipMove.rocketShip = rocket;
        spaceShipMove.rocketShipRender = rocket.AddComponent<SpriteRenderer>();
        spaceShipMove.boundary = new BoundaryPlayerOne { xMin = -8f, xMax = 8f };
        spaceShipMove.playerSpeed = 0.1f;
        // Each scene that calls Rocket gets its camera here.
        MainCamera().AddComponent<CameraController>().player = rocket;
        return spaceShipMove;
    }

    static GameObject MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        // The stub's ScreenToWorldPoint uses only the camera's x and y, so a tap at screen (0, 0)
        // maps to the camera's position.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        return camera;
    }

    static PlanetSounds Sounds()
    {
        GameObject sounds = new GameObject("Sounds");
        sounds.AddComponent<AudioSource>();
        return sounds.AddComponent<PlanetSounds>();
    }

    // Falls from y 4 at its speed.
    static void Asteroid(float x, float speed)
    {
        // The Rigidbody2D adds no motion while its velocity stays zero, but it makes
        // Physics2D.Step test this asteroid against boxes without a body, such as Rocket and
        // Boundary.
        GameObject asteroid = Box("Asteroid", x, 4f, 1f);
        asteroid.tag = "Asteroid";
        asteroid.AddComponent<Rigidbody2D>();
        AsteroidMover mover = asteroid.AddComponent<AsteroidMover>();
        mover.asteroidSpeed = speed;
        mover.asteroidSpinSpeed = 2f;
    }

    static GameObject Box(string name, float x, float y, float width)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0f);
        // Boxes are always one high; two touch when their centres are closer than half the sum of
        // their sizes on both axes, so a 1-wide asteroid meets the 40-wide Boundary once the x gap
        // is under 20.5 and the y gap under 1.
        obj.AddComponent<BoxCollider2D>().size = new Vector2(width, 1f);
        return obj;
    }

    static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }
}
