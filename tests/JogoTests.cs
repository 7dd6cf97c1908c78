// One test for each thing the game does, through the start's scene, lines as typed and the state it prints. One
// class: the tests run one at a time, as the stand-in's scene is static.
using System;
using UnityEngine;
using Xunit;

public class JogoTests
{
    private readonly System.IO.StringWriter saida = new();

    /// <summary>
    /// xUnit builds a new instance for each test, so each starts with output captured and a rebuilt
    /// scene.
    /// </summary>
    public JogoTests()
    {
        Console.SetOut(saida);
        Cena.Montar();
    }

    // Runs the line and checks that the printed state holds each part.
    static void Ve(string linha, params string[] partes)
    {
        Cena.Executar(linha);
        foreach (var parte in partes)
            Assert.Contains(parte, Cena.Estado());
    }

    [Fact]
    public void Menu_JogarCarregaONivel1_SairSai_EscapeDeixaSoSair()
    {
        // 319 is just left of Jogar at 320, so nothing loads; 399,299 is inside its far corner,
        // and the top-left corner 320,300 of Sair counts as inside too.
        Ve("319,250", "level - | screen: Jogar 320,240,80,60; Sair 320,300,80,60; gas");
        Ve("399,299", "level 1 ");
        Assert.False(Engine.quit);
        Ve("320,300");
        Assert.True(Engine.quit);
        Ve("Escape");
        Screen.width = 1000;
        // The buttons sit at 0.4 of the width and are a tenth of it wide: 320 and 80 at 800, 400
        // and 100 at 1000.
        Ve("", "screen: Sair 400,300,100,60; gas");
    }

    [Fact]
    public void Movimento_SAndaParaTras_DVira_WAndaPeloRumo_AVolta()
    {
        Ve("2 S", "player (0, 0, -1) heading 0 ", "clip ParaTras");
        Ve("2 D", "heading 30 ", "clip Parado");
        // One W moves 0.5 along heading 30: x is 0.5 sin 30 = 0.25, and z is -1 + 0.5 cos 30,
        // about -0.57.
        Ve("W", "player (0.25, 0, -0.57) heading 30 ", "clip Andar");
        Ve("2 A", "heading 0 ");
    }

    [Fact]
    public void Voo_SemGasNaoSobe_JumpSobeEGasta_SoltoRecarrega()
    {
        Ve(""); // Player.Start sets gas in the first frame
        Ve("gas=0 Jump", "velocity (0, 0, 0) gas 0 ");
        // Nine frames of flying use one gas each, taking it from 100 to 91.
        Ve("9 gas=100 Jump", "velocity (0, 1, 0) gas 91 ", "clip Voo");
        Ve("5", "gas 92 ");
    }

    [Fact]
    public void Tiro_Fire1PoeUmCloneEmPostiro_ORecarregarEOClipSeguramOSeguinte_DepoisFicaParado()
    {
        Ve("Fire1", "clip Tiro", "shots 1 ");
        var tiro = Cena.Tiros()[0];
        Assert.Equal(("Tiro(Clone)", "(0, 1, 1)"), (tiro.name, tiro.transform.position.ToString()));
        Ve("15 Fire1", "clip Parado", "shots 1 "); // the clip ends at frame 10, the cooldown wraps at 16
        Ve("13");
        Ve("Fire1", "shots 2 ");
        Ve("9 Fire1", "shots 2 "); // the cooldown wraps at frame 32, the clip holds off till 40
        Ve("Fire1", "shots 3 ");
    }

    [Fact]
    public void Levantar_RTocaLeventar() => Ve("R", "clip Leventar");

    [Fact]
    public void Coletas_ContamTocamOSomESaemDaCena()
    {
        Ve("W");
        Ve("Crystal_Verde Crystal_Rosa Crystal_Lilas Key", "crystals 1/1/1 keys 1");
        // Splitting on the text and subtracting one counts it: four pickup sounds at the player's
        // place after one W.
        Assert.Equal(4, saida.ToString().Split("Sound at (0, 0, 0.5)").Length - 1);
        Assert.DoesNotContain(Engine.scene, o => o.tag.StartsWith("Crystal") || o.tag == "Key");
    }

    [Fact]
    public void ZonaDeMorte_TiraOPlayerECarregaONivel0() => Ve("Kill", "player gone", "level 0 ");

    [Fact]
    public void Morte_TiraOPlayer_AvermelhaEm3s_CarregaGameOver_SomeEm1s()
    {
        Ve("vida=0", "player gone");
        // The fade needs 3 s: 29 frames give 2.9 s, alpha 0.97, and the next frame loads.
        Ve("29", "level - ", "fade 0,0,800,600 rgba(1,0,0,0.97)");
        Ve("", "level GameOver ");
        // Nine frames after the load the clock is 0.9 of 1 s, so alpha is 0.1.
        Ve("9", "fade 0,0,800,600 rgba(1,0,0,0.1)");
        // The tenth frame destroys the fader but still draws it; it is gone from the second
        // frame's screen.
        Ve("2");
        Assert.DoesNotContain("fade", Cena.Estado());
    }

    [Fact]
    public void Hud_BarraDeGas_UmaVidaACada90px_SoOsCristaisQueTem()
    {
        Ve("");
        Ve("vida=2 gas=30 Crystal_Rosa");
        // Lives are drawn 90 px apart, at x 20 and 110, and only the crystal held appears.
        Assert.EndsWith("gasTexture 740,300,40,60.4; vidaTexture 20,20,80,20; vidaTexture 110,20,80,20; CrystalRosaTexture 70,60,20,20", Cena.Estado());
    }

    [Fact]
    public void Disparo_Forca700ParaAFrente_EnemySaiComOTiro_AParedeNao()
    {
        Ve("6 D");
        Ve("Fire1");
        Ve("");
        // Six D frames turn 90 degrees, so the force 700 times 0.02 points along +x.
        Assert.Equal("(14, 0, 0)", Cena.Tiros()[0].GetComponent<Rigidbody>().velocity.ToString());
        Ve("Enemy", "shots 0 ");
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
        Ve("20 Fire1", "shots 1 ");
        Ve("Parede", "shots 0 ");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Parede"));
    }

    [Fact]
    public void Som_OTiroTocaUmaVezOndeNasceu()
    {
        Ve("W Fire1");
        Ve("3");
        // W moves Postiro to z 1.5, and the shot's sound prints just once in four frames.
        Assert.Equal("sound somTiro at (0, 1, 1.5)" + Environment.NewLine, saida.ToString());
    }

    [Fact]
    public void Camera_VaiParaCameraPosEOlhaOPlayer()
    {
        // One frame moves the camera a fifth of the way from (3, 5, -8) toward cameraPos.
        Ve("", "camera (2.4, 4.4, -7.2)");
        Ve("40", "camera (0, 2, -4)");
        // From (0, 2, -4) toward the player at the origin: (0, -2, 4) over its length, about 4.47.
        Assert.Equal("(0, -0.45, 0.89)", Cena.camera.transform.forward.ToString());
    }

    [Fact]
    public void Plataforma_VaiAteOLimite_VoltaNaFaixa_EixoComLimite0Fica()
    {
        // Fourteen frames of 0.3 from x 10 reach 14.2; the next frame steps back 0.3, and y stays
        // 0.
        Ve("14", "platform (14.2, 0, 0)");
        Ve("", "platform (13.9, 0, 0)");
    }
}
