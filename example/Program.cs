// The host's part: scene, input, status line.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scene, replays key strings as fixed 0.02 s engine steps, and prints the level
/// state after each input line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Engine.Clear empties the component list and pending calls, so each Load (each test calls it)
    /// starts a fresh scene. Each AddComponent runs Awake at once, so every static singleton is set
    /// before later lines read it.
    /// </summary>
    public static ControllerScriptLvl3 Load()
    {
        Engine.Clear();
        var managers = new GameObject("Managers");
        var cs = managers.AddComponent<ControllerScriptLvl3>();
        // The clips are bare objects; their names are what the console prints when one is played.
        var sound = managers.AddComponent<SoundManager>();
        (sound.audioSource, sound.level2Sounds) = (managers.AddComponent<AudioSource>(), new Level2Sounds { laserSound = new AudioClip { name = "laser" }, correctSound = new AudioClip { name = "correct" }, wrongSound = new AudioClip { name = "wrong" } });
        managers.AddComponent<TimeManager>();
        var score = managers.AddComponent<ScoreManagerLvl3>();
        (score.scoreText, score.lifeText) = (Label("0"), Label("3"));
        var ship = Body("BattleShip").AddComponent<Bulletshooter>();
        (cs.Spaceshooter, ship.speed, ship.bulletPosition, ship.textonShip) = (ship.gameObject, 90f, ship.transform, Label(""));
        // A prefab here is a recipe that Instantiate calls to build each copy; a bullet is a
        // collider plus a Rigidbody2D.
        ship.bulletPrefab = new GameObject("Bullet") { recipe = () => Body("Bullet").AddComponent<Rigidbody2D>().gameObject };
        // Right and wrong hits share one Explosion prefab.
        cs.hitPrefab = cs.wronghitPrefab = new GameObject("Explosion") { recipe = () => new GameObject("Explosion") };
        cs.EnemyCometPrefab = new GameObject("Comet") { recipe = () =>
        {
            var comet = Body("Comet").AddComponent<EnemyCometScript>();
            (comet.speed, comet.multiText) = (1f, Label(""));
            // The body and its label become children of one new Comet root, which the recipe
            // returns, so the label's world position follows the root.
            comet.transform.parent = comet.multiText.transform.parent = new GameObject("Comet").transform;
            return comet.transform.parent.gameObject;
        } };
        // This offset makes the comets' local positions differ from their world ones. Instantiate
        // still takes world positions, so the first comet sits at world (0,4), local (-5,-1).
        managers.transform.position = new Vector3(5, 5, 0);
        // Reading i and i+1 around this ring places the four comets at (0,4), (4,0), (0,-4) and
        // (-4,0).
        int[] around = { 0, 4, 0, -4 };
        for (int i = 0; i < 4; i++)
        {
            // GetChild(0) is the comet body, because its collider joined the engine before the
            // label's Text.
            var comet = Object.Instantiate(cs.EnemyCometPrefab, new Vector3(around[i], around[(i + 1) % 4], 0), Quaternion.identity, managers.transform).transform.GetChild(0).GetComponent<EnemyCometScript>();
            (comet.multiText.text, comet.currentValue) = ($"{i + 2}X{i + 3}", (i + 2) * (i + 3));
            // allTexts keeps the labels 2X3, 3X4, 4X5 and 5X6 (values 6, 12, 20, 30) in placement
            // order, and the tests index them that way.
            cs.allTexts.Add(comet.multiText);
        }
        return cs;
    }

    static Text Label(string text)
    {
        var label = new GameObject("Text").AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Body(string name) => new GameObject(name).AddComponent<Collider2D>().gameObject;

    /// <summary>
    /// Each character is one step. a and d set the axis, A and D hold the left or right button, and
    /// a space sets Input.space. Any other character, such as '.', is an idle step with everything
    /// released.
    /// </summary>
    public static void Play(string keys)
    {
        foreach (char key in keys)
        {
            Input.horizontal = key == 'a' ? -1 : key == 'd' ? 1 : 0;
            // Both buttons are set on every step, so an A or D holds only for its own character.
            ControllerScriptLvl3.cs.LeftButton(key == 'A');
            ControllerScriptLvl3.cs.RightButton(key == 'D');
            Input.space = key == ' ';
            Engine.Step(0.02f);
        }
    }

    public static void Main()
    {
        var cs = Load();
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            Play(line);
            var ship = cs.Spaceshooter.GetComponent<Bulletshooter>();
            // The angle is the ship's z rotation in degrees, and each comet label is listed with
            // its world position.
            System.Console.WriteLine($"angle {ship.transform.rotation.z:0.#} ship {ship.textonShip.text} score {ScoreManagerLvl3.sm.scoreText.text} lives {ScoreManagerLvl3.sm.lifeText.text} over {cs.isGameOver}"
                + string.Concat(cs.allTexts.Select(t => $" | {t.text} {t.transform.position.x:0.0},{t.transform.position.y:0.0}")));
        }
    }
}
