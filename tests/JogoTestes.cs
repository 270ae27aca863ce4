/*
 * Plays the game from xUnit through Program.Executar, the same commands a player types. Each test
 * opens a scene with Abrir, plays commands, and checks the scene name, objects, texts, the static
 * score and the PlayerPrefs table. Abrir resets what carries over between tests: persistent
 * objects, loop.pontos and Bancodedados.conditionloser. One test also starts the built program as
 * a new process, to show that the saved records last past a restart.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Each part of the game played through the start's scenes and commands. The engine's state is
// static, so the tests stay in this one class and run one at a time.
public class JogoTestes
{
    /// <summary>
    /// Runs once, before the first test. Running Registrar again after a scene has loaded would put
    /// the new prefabs into that scene.
    /// </summary>
    static JogoTestes() => Program.Registrar();

    // Drops what an earlier test left, then opens the scene.
    static void Abrir(string cena)
    {
        // Destroying the objects of every behaviour also removes objects kept across scene loads,
        // which the load alone would leave in place. The removal happens in the frame that the
        // "esperar 0" below triggers.
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Object.Destroy(b.gameObject);
        loop.pontos = 0;
        Bancodedados.conditionloser = false;
        SceneManager.LoadScene(cena);
        // "esperar 0" runs no frames of its own. Passo then runs the frame that loads the scene
        // and the frame that starts it.
        Jogar("esperar 0");
    }

    static void Jogar(params string[] comandos)
    {
        foreach (var comando in comandos) Program.Executar(comando);
    }

    static string Cena => Application.loadedLevelName;
    static objetos Jogo => Object.FindObjectOfType<objetos>();
    /// <summary>
    /// Builds the command for the first button with that tag. The number counts from 1.
    /// </summary>
    static string Item(string tag) => "item " + (Program.itens.FindIndex(i => i.tag == tag) + 1);
    /// <summary>
    /// The expected x of the i-th of n items. Two items sit at -1.3 and 1.3. Otherwise they are 2
    /// apart and centred on 0: with 3 items, 1-3+2i gives -2, 0 and 2.
    /// </summary>
    static float X(int itens, int i) => itens == 2 ? -1.3f + 2.6f * i : 1 - itens + 2f * i;

    // The row that "ingredientes" shows, in order.
    static List<string> Linha() => Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.tag).ToList();

    // A new round, played up to the answer slots; gives the row to copy.
    static List<string> Rodada()
    {
        Abrir("ingredientes");
        var alvo = Linha();
        // relogio is between 2 and 3 seconds, so 3 seconds of frames is enough to move to
        // jogoprinc.
        Jogar("esperar 3");
        return alvo;
    }

    [Fact]
    public void BotoesAbremACenaPedida()
    {
        Abrir("menu");
        foreach (var cena in new[] { "creditos", "menu", "HighScore", "menu", "ingredientes" })
        {
            Jogar("botao " + cena);
            Assert.Equal(cena, Cena);
        }
    }

    [Fact]
    public void TabelaPreparadaNaPrimeiraVezEDeixadaDepois()
    {
        var chaves = new[] { "0", "1", "2", "3", "4", "5" };
        foreach (var chave in chaves) PlayerPrefs.SetInt(chave, 7);
        // Key "0" at 0 means the table is not prepared. After the menu opens it must be 1, with
        // the other five keys reset from 7 to 0.
        PlayerPrefs.SetInt("0", 0);
        Abrir("menu");
        var banco = Object.FindObjectOfType<Bancodedados>();
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, chaves.Select(PlayerPrefs.GetInt));
        Assert.Equal(banco.GetComponent<Text>().text, PlayerPrefs.GetString("Hs"));

        // With "0" now 1, the menu must leave key "3" alone. The same Bancodedados instance must
        // still be found in jogoprinc.
        PlayerPrefs.SetInt("3", 30);
        Abrir("menu");
        Assert.Equal(30, PlayerPrefs.GetInt("3"));
        banco = Object.FindObjectOfType<Bancodedados>();
        Jogar("botao ingredientes", "esperar 4");
        Assert.Equal("jogoprinc", Cena);
        Assert.Same(banco, Object.FindObjectOfType<Bancodedados>());
    }

    [Fact]
    public void LinhaAlvoDeTodosOsItensAbreOJogo()
    {
        var vistos = new HashSet<string>();
        // The row is random, so 200 rounds are used to see all 16 items appear.
        for (int vez = 0; vez < 200; vez++)
        {
            Abrir("ingredientes");
            vistos.UnionWith(Linha());
        }
        Assert.Equal(16, vistos.Count);

        var manager = Mannager.managiar;
        var linha = Object.FindObjectsOfType<SpriteRenderer>();
        Assert.InRange(manager.qtditens, 2, 4);
        Assert.InRange(manager.relogio, 2, 3);
        Assert.Equal(manager.tags, linha.Select(s => s.tag));
        for (int i = 0; i < linha.Length; i++)
            Assert.Equal((X(linha.Length, i), 0.4f), (linha[i].transform.position.x, linha[i].transform.position.y));
        // The scene must still be "ingredientes" one second before relogio runs out and must
        // change within the next second. The manager carries over as the same instance.
        Jogar($"esperar {manager.relogio - 1}");
        Assert.Equal("ingredientes", Cena);
        Jogar("esperar 1");
        Assert.Equal("jogoprinc", Cena);
        Assert.Same(manager, Mannager.managiar);
    }

    [Fact]
    public void ContagemDesceAteZero()
    {
        Abrir("ingredientes");
        var relogio = Mannager.managiar.relogio;
        var texto = Object.FindObjectOfType<Contagem>().campocontador;
        Assert.Equal($"{relogio}", texto.text);
        // Cancelling the manager's scheduled calls keeps the scene open, so the count can be
        // watched from relogio down to "0", which it then holds.
        Mannager.managiar.CancelInvoke(); // stays in the scene until the count has run out
        Jogar("esperar 1");
        Assert.Equal($"{relogio - 1}", texto.text);
        Jogar("esperar 3");
        Assert.Equal("0", texto.text);
    }

    [Fact]
    public void QuatroOferendasDasSeis()
    {
        var vistos = new HashSet<string>();
        for (int vez = 0; vez < 100; vez++)
        {
            Abrir("menu");
            var oferendas = Object.FindObjectOfType<lista>().randomizar;
            // Every menu shows four offerings at fixed x positions. Over 100 openings, all six
            // kinds must appear.
            Assert.Equal(new[] { 0.5f, -1.5f, -3.5f, -5.5f }, oferendas.Select(o => o.transform.position.x));
            vistos.UnionWith(oferendas.Select(o => o.tag));
        }
        Assert.Equal(6, vistos.Count);
    }

    [Fact]
    public void UmEspacoVazioPorItem()
    {
        var alvo = Rodada();
        var espacos = Jogo.preencher;
        Assert.Equal(alvo.Count, espacos.Count);
        for (int i = 0; i < espacos.Count; i++)
        {
            Assert.Equal("blank", espacos[i].tag);
            Assert.Equal((X(alvo.Count, i), -2f), (espacos[i].transform.position.x, espacos[i].transform.position.y));
        }
    }

    [Fact]
    public void BotaoPreencheOVazioMaisAEsquerda()
    {
        Rodada();
        var espacos = Jogo.preencher;
        // "item 2" puts itens[1] into the leftmost blank. The slot takes that item's tag, the same
        // sprite object, scale 0.4 and a collider of size 2. Once every slot is full, a further
        // click changes nothing.
        Jogar("item 2");
        Assert.Equal(Program.itens[1].tag, espacos[0].tag);
        Assert.Same(Program.itens[1].GetComponent<SpriteRenderer>().sprite, espacos[0].GetComponent<SpriteRenderer>().sprite);
        Assert.Equal((0.4f, 0.4f), (espacos[0].transform.localScale.x, espacos[0].transform.localScale.y));
        Assert.Equal(2f, espacos[0].GetComponentInChildren<BoxCollider2D>().size.x);
        Assert.Equal("blank", espacos[1].tag);

        for (int i = 1; i < espacos.Count; i++) Jogar("item 1");
        var cheios = espacos.Select(e => e.tag).ToList();
        Jogar("item 3");
        Assert.DoesNotContain("blank", cheios);
        Assert.Equal(cheios, espacos.Select(e => e.tag));
    }

    [Fact]
    public void LimparVoltaOEspacoAoVazio()
    {
        Rodada();
        var espacos = Jogo.preencher;
        // Clearing slot 1 brings back the blank look (scale 0.26, collider 0.1) and leaves slot 2
        // as it was. The next item then fills the freed leftmost slot.
        Jogar("item 5", "item 6", "limpar 1");
        Assert.Equal("blank", espacos[0].tag);
        Assert.Same(Program.slot.GetComponent<SpriteRenderer>().sprite, espacos[0].GetComponent<SpriteRenderer>().sprite);
        Assert.Equal((0.26f, 0.26f), (espacos[0].transform.localScale.x, espacos[0].transform.localScale.y));
        Assert.Equal(0.1f, espacos[0].GetComponentInChildren<BoxCollider2D>().size.x);
        Assert.Equal(Program.itens[5].tag, espacos[1].tag);
        Jogar("item 7");
        Assert.Equal(Program.itens[6].tag, espacos[0].tag);
    }

    [Fact]
    public void LinhaCertaDa10PontosEUmaNovaLinha()
    {
        var alvo = Rodada();
        var manager = Mannager.managiar;
        // Copying the row and confirming gives 10 points and opens a new "ingredientes" scene. The
        // old manager is destroyed, so it compares equal to null.
        Jogar(alvo.Select(Item).Append("confirmar").ToArray());
        Assert.Equal(10, loop.pontos);
        Assert.Equal("ingredientes", Cena);
        Assert.True(manager == null);
        Assert.True(Mannager.managiar != null);
    }

    [Fact]
    public void LinhaErradaEncerraACorrida()
    {
        for (int caso = 0; caso < 3; caso++)
        {
            List<string> alvo;
            // The row is drawn again until it has at least two different items, so rotating it
            // really changes the order.
            do alvo = Rodada(); while (alvo.Distinct().Count() < 2);
            var outro = Program.itens.First(i => i.tag != alvo[0]).tag;
            var linha = new[]
            {
                alvo.Skip(1).Append(alvo[0]), // the wrong order
                alvo.Skip(1).Prepend(outro), // a wrong item
                alvo.SkipLast(1), // a blank slot
            }[caso];
            Jogar(linha.Select(Item).Append("confirmar").ToArray());
            Assert.True(Bancodedados.conditionloser);
            Assert.Equal(0, loop.pontos);
        }
    }

    [Fact]
    public void PlacarMostraOsPontos()
    {
        Rodada();
        loop.pontos = 30;
        Jogar("esperar 0");
        Assert.Equal("30", Object.FindObjectOfType<loop>().GetComponent<Text>().text);
    }

    [Fact]
    public void PontoGuardadoNoSeuLugarEMostradoDepoisDeReiniciar()
    {
        // Key "0" at 1 marks the table as prepared, and keys 1 to 5 hold the scores. Inserting 45
        // into 50, 40, 30, 0, 0 gives 50, 45, 40, 30, 0.
        int[] tabela = { 1, 50, 40, 30, 0, 0 };
        for (int k = 0; k < 6; k++) PlayerPrefs.SetInt($"{k}", tabela[k]);
        Abrir("menu");
        loop.pontos = 45;
        // Confirming with every slot blank loses the run, which leads to HighScore.
        Jogar("botao ingredientes", "esperar 3", "confirmar");
        const string recordes = "1ª - 50\n2ª - 45\n3ª - 40\n4ª - 30\n5ª - 0";
        Assert.Equal("HighScore", Cena);
        Assert.Equal(recordes, Object.FindObjectOfType<Exibirpontos>().GetComponent<Text>().text);

        // The next run starts at 0, which beats nothing: the table stays as it was.
        Jogar("botao menu", "botao ingredientes", "esperar 3", "confirmar");
        Assert.Equal(recordes, Object.FindObjectOfType<Exibirpontos>().GetComponent<Text>().text);

        // The new process starts with only what the PlayerPrefs file holds. The check therefore
        // passes only if the records reached that file.
        var jogo = Process.Start(new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
            { RedirectStandardInput = true, RedirectStandardOutput = true });
        jogo.StandardInput.WriteLine("botao HighScore");
        // Closing input ends the program's read loop, so ReadToEnd can return.
        jogo.StandardInput.Close();
        Assert.Contains(recordes, jogo.StandardOutput.ReadToEnd());
        jogo.WaitForExit();
    }

    [Fact]
    public void NovaCorridaDepoisDePerderTemSuaLinha()
    {
        Abrir("menu");
        loop.pontos = 20;
        // A run lost at 20 points is followed by a new run. Copying that run's own row must give
        // exactly 10, so the old score does not carry over.
        Jogar("botao ingredientes", "esperar 3", "confirmar", "botao menu", "botao ingredientes");
        var alvo = Linha();
        Jogar("esperar 3");
        Jogar(alvo.Select(Item).Append("confirmar").ToArray());
        Assert.Equal(10, loop.pontos);
    }

    [Fact]
    public void CreditosAcabamNoMenu()
    {
        Abrir("creditos");
        var fim = Object.FindObjectOfType<Fimcredito>();
        // The credits stay until cronometrof seconds have passed, then return to the menu with
        // acabou hidden.
        Jogar($"esperar {fim.cronometrof - 1}");
        Assert.Equal("creditos", Cena);
        Jogar("esperar 1");
        Assert.Equal("menu", Cena);
        Assert.False(fim.acabou.activeSelf);
    }
}
