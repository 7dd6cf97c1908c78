// The start: builds the scene in code, setting what the scene and its inspector would, and runs input as frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Builds the scene once; each input line then runs its frames and prints one line of state, until
// input ends.
Cena.Montar();
string linha;
while ((linha = Console.ReadLine()) != null)
{
    Cena.Executar(linha);
    Console.WriteLine(Cena.Estado());
}

/// <summary>
/// Static, so the start, Estado and the tests share one player, camera and platform, which Montar
/// rebuilds.
/// </summary>
public static class Cena
{
    public static Player player;
    public static GameObject camera, plataforma;

    public static void Montar()
    {
        // Empties the scene and resets click, level and quit, so each call, as in every test's
        // constructor, starts from a new scene.
        Engine.Clear();
        (Screen.width, Screen.height) = (800, 600);
        new GameObject("Menu").AddComponent<Menu>();
        new GameObject("Robo") { tag = "Robo" }.AddComponent<Animation>();
        var robo = new GameObject("Player") { tag = "Player" };
        player = robo.AddComponent<Player>();
        player.myRigid = robo.AddComponent<Rigidbody>();
        player.vida = 3;
        // Postiro is a child at local (0, 1, 1), so it moves and turns with the player.
        player.Postiro = Filho("Postiro", robo, new Vector3(0, 1, 1)).gameObject;
        // Blank placeholders, named after their fields.
        foreach (var campo in typeof(Player).GetFields().Where(f => f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip)))
        {
            // Each public Texture2D or AudioClip field of Player gets its own instance, so draws
            // and sounds print the field's name, such as vidaTexture.
            var placeholder = (UnityEngine.Object)Activator.CreateInstance(campo.FieldType);
            placeholder.name = campo.Name;
            campo.SetValue(player, placeholder);
        }
        // Taken out of the scene, so Tiros counts only the clones the player fires.
        player.Tiro = Engine.Prefab(new GameObject("Tiro"));
        player.Tiro.AddComponent<Rigidbody>();
        player.Tiro.AddComponent<Tiro>();
        player.Tiro.AddComponent<Sound>().som = new AudioClip { name = "somTiro" };

        camera = new GameObject("Camera");
        camera.transform.position = new Vector3(3, 5, -8);
        var vista = camera.AddComponent<ThirdPersonView>();
        vista.cameraPos = Filho("cameraPos", robo, new Vector3(0, 2, -4));
        vista.cameraLookAt = robo.transform;

        plataforma = new GameObject("Plataforma");
        plataforma.transform.position = new Vector3(10, 0, 0);
        var mov = plataforma.AddComponent<MovPlataforma>();
        (mov.movHori, mov.limHori, mov.movVert) = (0.3f, 5, 0.3f); // limVert 0: never rises

        // Enemy and Parede are solid and every other tag is a trigger, which decides the branch
        // Tocar takes.
        foreach (var tag in new[] { "Crystal_Verde", "Crystal_Rosa", "Crystal_Lilas", "Key", "Kill", "Enemy", "Parede" })
            new GameObject(tag) { tag = tag }.AddComponent<Collider>().isTrigger = tag != "Enemy" && tag != "Parede";
    }

    static Transform Filho(string nome, GameObject pai, Vector3 local)
    {
        var filho = new GameObject(nome).transform;
        filho.parent = pai.transform;
        filho.localPosition = local;
        return filho;
    }

    // An optional count of frames, then words held, touched tags, x,y clicks and field=value.
    public static void Executar(string linha)
    {
        var palavras = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int quadros = 1;
        // A leading integer is the frame count: "2 S" holds S for two frames; without one, a
        // single frame runs.
        if (palavras.Count > 0 && int.TryParse(palavras[0], out var n))
        {
            quadros = n;
            palavras.RemoveAt(0);
        }
        // Every other word, clicks and assignments too, counts as held for all the line's frames;
        // the click from an earlier line is dropped.
        Engine.held = new HashSet<string>(palavras);
        Engine.click = null;
        foreach (var palavra in palavras)
        {
            // Needs exactly two parts with a number second: "gas=30" sets a field, "319,250"
            // clicks there, and a word such as "Jump" is skipped.
            var partes = palavra.Split('=', ',');
            if (partes.Length != 2 || !float.TryParse(partes[1], CultureInfo.InvariantCulture, out var valor)) continue;
            var campo = typeof(Player).GetField(partes[0]);
            // Only an existing primitive field is set, converted from the float to the field's own
            // type, once before the frames run.
            if (palavra.Contains('=') && campo != null && campo.FieldType.IsPrimitive)
                campo.SetValue(player, Convert.ChangeType(valor, campo.FieldType));
            else if (palavra.Contains(',') && float.TryParse(partes[0], CultureInfo.InvariantCulture, out var x))
                Engine.click = new[] { x, valor };
        }
        // Each frame lasts 0.1 s, and the touched tags act in the frame's physics step, after
        // Start and before Update.
        for (int i = 0; i < quadros; i++)
            Engine.RunFrame(0.1f, () => Tocar(palavras));
    }

    // A trigger is touched by the player; a solid object is hit by every shot in flight.
    static void Tocar(List<string> palavras)
    {
        foreach (var palavra in palavras)
        {
            // Only the first object with that tag counts; a word naming no object, an object
            // without a collider, or one already removed is skipped.
            var colisor = GameObject.FindGameObjectWithTag(palavra)?.GetComponent<Collider>();
            if (colisor == null) continue;
            if (!colisor.isTrigger)
                Tiros().ForEach(tiro => tiro.SendMessage("OnCollisionEnter", new Collision { gameObject = colisor.gameObject }));
            else if (Engine.scene.Contains(player.gameObject))
                player.gameObject.SendMessage("OnTriggerEnter", colisor);
        }
    }

    public static List<GameObject> Tiros() => Engine.scene.Where(o => o.GetComponent<Tiro>() != null).ToList();

    public static string Estado()
    {
        var (p, robo) = (player.transform, GameObject.FindGameObjectWithTag("Robo").animation);
        // Heading is the forward vector's angle from +z toward +x in degrees: forward (0.5, 0,
        // 0.866) prints 30.
        var jogador = !Engine.scene.Contains(player.gameObject) ? "player gone" : FormattableString.Invariant(
            $"player {p.position} heading {Math.Atan2(p.forward.x, p.forward.z) * 180 / Math.PI:0.#} velocity {player.myRigid.velocity} gas {player.gas:0.#} vida {player.vida} crystals {player.CrystalVerde}/{player.CrystalRosa}/{player.CrystalLilas} keys {player.key}");
        // A clip shows only while it plays, under one second after it started; screen lists what
        // the last frame drew.
        return $"{jogador} | clip {(robo.IsPlaying(robo.clip) ? robo.clip : "-")} | shots {Tiros().Count} | camera {camera.transform.position}"
            + $" | platform {plataforma.transform.position} | level {Engine.level ?? "-"} | screen: {string.Join("; ", Engine.drawn)}";
    }
}
