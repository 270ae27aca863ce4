// The console start: it does the engine's part for the scripts of src/ on the engine's stand-in
// (stubs/UnityEngine). It builds in code the few objects each scene needs, in placeholder form (a
// sprite is only a name), runs frames, and takes the player's clicks as typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game's scripts as a console program. Registrar builds the prefabs and the code for each
/// scene. Main then loads "menu" and, for each line typed, runs that command through Executar and
/// prints the screen with Tela. The static lists itens and oferendas and the slot object are made
/// once, while no scene is loaded. The scene builders hand them to the scripts, and the tests read
/// them. Registrar has to run before the first LoadScene, because a GameObject made after a scene
/// has loaded joins that scene instead of staying a prefab.
/// </summary>
public static class Program
{
    /// <summary>
    /// Filled once by Registrar. The list's order sets the item numbers: "item N" refers to the
    /// N-th entry, counting from 1.
    /// </summary>
    public static List<GameObject> itens, oferendas;
    public static GameObject slot;

    public static void Main()
    {
        Registrar();
        // LoadScene only records the name. The scene is built at the end of the next frame, which
        // is why Passo follows.
        SceneManager.LoadScene("menu");
        Passo();
        Tela();
        // The loop ends when input ends, that is, when ReadLine gives null.
        for (string linha; (linha = Console.ReadLine()) != null;)
        {
            // A failing command only prints its message. The loop goes on, and the screen is still
            // printed.
            try { Executar(linha); }
            catch (Exception e) { Console.WriteLine("erro: " + e.Message); }
            Tela();
        }
    }

    // Makes the prefabs, before any scene is loaded, and registers the scenes by name.
    public static void Registrar()
    {
        itens = new[] { "alho", "cebola", "tomate", "cenoura", "batata", "pimenta", "milho", "ovo",
            "queijo", "peixe", "carne", "pao", "leite", "mel", "sal", "arroz" }.Select(Prefab).ToList();
        oferendas = new[] { "vela", "flor", "fruta", "incenso", "moeda", "vinho" }.Select(Prefab).ToList();
        // The empty answer slot: the prefab "blank" at scale 0.26, with a child "limpar" that
        // carries a 0.1 collider and the limpar behaviour. The "limpar N" command reaches that
        // child.
        slot = Prefab("blank");
        slot.transform.localScale = new Vector3(0.26f, 0.26f);
        var filho = new GameObject("limpar");
        filho.transform.parent = slot.transform;
        filho.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
        filho.AddComponent<limpar>();

        SceneManager.Register("menu", () =>
        {
            var banco = new GameObject("banco");
            banco.AddComponent<Text>().text = "Recorde";
            banco.AddComponent<Bancodedados>();
            new GameObject("botoes").AddComponent<Botoes>();
            // The tuple assignment gives the six offering prefabs to the six lista fields, in the
            // same order.
            var l = new GameObject("lista").AddComponent<lista>();
            (l.objeto, l.objeto1, l.objeto2, l.objeto3, l.objeto4, l.objeto5) =
                (oferendas[0], oferendas[1], oferendas[2], oferendas[3], oferendas[4], oferendas[5]);
        });
        SceneManager.Register("ingredientes", () =>
        {
            var m = new GameObject("vazio").AddComponent<Mannager>();
            m.objetos = itens;
            m.sprite = slot.GetComponent<SpriteRenderer>();
            var c = new GameObject("contagem").AddComponent<Contagem>();
            c.campocontador = c.gameObject.AddComponent<Text>();
        });
        SceneManager.Register("jogoprinc", () =>
        {
            var o = new GameObject("objetos").AddComponent<objetos>();
            o.a = slot;
            // Each item is copied into the scene and given a Button. The copies stay in the order
            // of itens, so "item N" means entry N-1 of this list, and Tela prints these copies on
            // the "botoes" line.
            o.botoesobjetos = itens.Select(i => Object.Instantiate(i).AddComponent<Button>()).ToList();
            new GameObject("pontos").AddComponent<Text>().gameObject.AddComponent<loop>();
        });
        SceneManager.Register("HighScore", () =>
        {
            new GameObject("recordes").AddComponent<Text>().gameObject.AddComponent<Exibirpontos>();
            new GameObject("voltar").AddComponent<Botoes>();
        });
        SceneManager.Register("creditos", () =>
        {
            var f = new GameObject("fim").AddComponent<Fimcredito>();
            f.acabou = new GameObject("creditos");
            f.acabou.AddComponent<Text>().text = "Créditos";
            // At 0.125 seconds a frame, 5 seconds of game time is 40 frames of "esperar".
            f.cronometrof = 5;
            new GameObject("voltar").AddComponent<Botoes>();
        });
    }

    static GameObject Prefab(string nome)
    {
        // The tag equals the name, so Tela and the tests can tell sprites apart by tag.
        var prefab = new GameObject(nome) { tag = nome };
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = nome };
        return prefab;
    }

    // One command, then one frame (and one more when a scene has just loaded, so it is started).
    public static void Executar(string linha)
    {
        // The line splits at the first space only. A command with no argument, such as "item",
        // throws an index error on partes[1], which Main catches and prints.
        var partes = linha.Split(' ', 2);
        // This is null outside jogoprinc, so "item", "limpar" and "confirmar" throw there and
        // print as "erro:".
        var jogo = Object.FindObjectOfType<objetos>();
        switch (partes[0])
        {
            case "botao": Object.FindObjectOfType<Botoes>().OnClick(partes[1]); break;
            case "item": jogo.clicou(int.Parse(partes[1])); break;
            // N is the slot's position counting from 1. Sending OnMouseDown to the child's
            // behaviours acts as a click on that slot.
            case "limpar": jogo.preencher[int.Parse(partes[1]) - 1].GetComponentInChildren<limpar>().gameObject.SendMessage("OnMouseDown"); break;
            case "confirmar": jogo.confirmar(); break;
            case "esperar":
                // The loop runs frames until the game time added reaches the number. "esperar 3"
                // runs 24 frames of 0.125 seconds, and "esperar 0" runs none, leaving only the
                // frame from Passo.
                for (float t = 0; t < float.Parse(partes[1]); t += Time.deltaTime) SceneManager.RunFrame();
                break;
            default: throw new ArgumentException("comando desconhecido: " + linha);
        }
        Passo();
    }

    static void Passo()
    {
        // RunFrame returns true when a scene loaded at the end of that frame. The extra frame
        // gives the new scene's behaviours their Start and a first Update.
        if (SceneManager.RunFrame()) SceneManager.RunFrame();
    }

    // What the screen shows: the scene, each Text, each object with a sprite; in jogoprinc the buttons.
    static void Tela()
    {
        Console.WriteLine("== " + Application.loadedLevelName);
        foreach (var t in Object.FindObjectsOfType<Text>()) Console.WriteLine(t.text);
        // Objects with a Button are left out here, because they are the item buttons listed on the
        // last line. Positions print with at most two decimals.
        foreach (var s in Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.GetComponent<Button>() == null))
            Console.WriteLine($"{s.tag} ({s.transform.position.x:0.##}, {s.transform.position.y:0.##})");
        var jogo = Object.FindObjectOfType<objetos>();
        if (jogo != null) Console.WriteLine("botoes: " + string.Join(", ", jogo.botoesobjetos.Select((b, i) => $"{i + 1} {b.tag}")));
    }
}
