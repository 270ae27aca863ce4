// Stand-in for the Unity engine, not the engine: only the members that src/ and the start call,
// written from those callers. No rendering, physics or transform maths: a child's position is its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destruido;

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.destruido ? b is null || b.destruido : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        // Copies the object with its children and components (field values copied) into the current scene.
        public static GameObject Instantiate(GameObject original) => Copiar(original, null);

        static GameObject Copiar(GameObject original, Transform pai)
        {
            // In this stub Instantiate makes a shallow copy. Fields that hold lists or objects
            // stay shared with the original, and a copied behaviour keeps its started flag. In
            // Unity, Start is called on every newly instantiated behaviour.
            var copia = (GameObject)original.MemberwiseClone();
            copia.componentes = original.componentes.Select(c => (Component)c.MemberwiseClone()).ToList();
            copia.componentes.ForEach(c => c.gameObject = copia);
            copia.transform.filhos = new List<Transform>();
            copia.transform.parent = pai;
            SceneManager.objetos.Add(copia);
            foreach (var filho in original.transform.filhos) Copiar(filho.gameObject, copia.transform);
            return copia;
        }

        // As in the engine, the object goes at the end of the frame.
        public static void Destroy(Object o)
        {
            // Passing a component to Destroy does nothing in this stub. Unity removes that
            // component.
            if (o is GameObject g) SceneManager.lixo.Add(g);
        }

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).persistente = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            SceneManager.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool persistente;
        internal List<Component> componentes = new List<Component>();

        // Made while no scene is loaded, it is a prefab: in no scene, never started, never unloaded.
        public GameObject(string nome)
        {
            name = nome;
            AddComponent<Transform>();
            if (Application.loadedLevelName != null) SceneManager.objetos.Add(this);
        }

        public Transform transform => (Transform)componentes[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool ativo) => activeSelf = ativo;

        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>() where T : Component => componentes.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.filhos.Select(f => f.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c is not null);

        /// <summary>
        /// A message that no behaviour has is ignored silently here. Unity's SendMessage with its
        /// default option logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string metodo)
        {
            foreach (var b in componentes.OfType<MonoBehaviour>()) b.Chamar(metodo);
        }

        public static GameObject Find(string nome) => SceneManager.objetos.FirstOrDefault(g => g.activeInHierarchy && g.name == nome);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1);
        public Quaternion rotation;
        internal List<Transform> filhos = new List<Transform>();
        Transform pai;

        /// <summary>
        /// In this stub localPosition is the same value as position, even under a parent. In Unity,
        /// position is in world space and localPosition is relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Transform parent
        {
            get => pai;
            set { pai?.filhos.Remove(this); pai = value; pai?.filhos.Add(this); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool iniciado;
        static readonly List<(MonoBehaviour dono, double quando, string metodo, IEnumerator rotina)> agenda = new();

        internal void Chamar(string metodo) =>
            GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        public void Invoke(string metodo, float segundos) => agenda.Add((this, Time.agora + segundos, metodo, null));
        public void CancelInvoke() => agenda.RemoveAll(a => a.dono == this && a.metodo != null);

        // Runs to the first yield; a WaitForSeconds resumes it after that much game time, anything else next frame.
        public void StartCoroutine(IEnumerator rotina)
        {
            if (rotina.MoveNext()) agenda.Add((this, Time.agora + (rotina.Current is WaitForSeconds w ? w.segundos : 0), null, rotina));
        }

        // Calls what is due; a destroyed object's calls and coroutines stop.
        internal static void Cumprir()
        {
            foreach (var a in agenda.ToArray())
            {
                // Here coroutines stop only when their object is destroyed. Unity also stops a
                // behaviour's coroutines when its GameObject is deactivated.
                if (a.quando > Time.agora || !agenda.Remove(a) || a.dono == null) continue;
                if (a.metodo != null) a.dono.Chamar(a.metodo);
                else a.dono.StartCoroutine(a.rotina);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;
        public WaitForSeconds(float segundos) => this.segundos = segundos;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Random
    {
        static readonly System.Random gerador = new System.Random();
        public static int Range(int min, int max) => gerador.Next(min, max);
    }

    public static class Time
    {
        internal static double agora;
        /// <summary>
        /// deltaTime is fixed at 0.125 seconds here. In Unity it is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 0.125f;
    }

    public static class Debug
    {
        public static void Log(object mensagem) => Console.Error.WriteLine(mensagem);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string nome) => SceneManager.LoadScene(nome);
    }

    // Kept in a file beside the program, so the table lasts from one start to the next.
    public static class PlayerPrefs
    {
        static readonly string arquivo = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, string> valores = File.Exists(arquivo)
            ? File.ReadLines(arquivo).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string chave) => int.TryParse(GetString(chave), out var n) ? n : 0;
        public static void SetInt(string chave, int valor) => valores[chave] = valor.ToString();
        public static string GetString(string chave) => valores.GetValueOrDefault(chave, "");
        public static void SetString(string chave, string valor) => valores[chave] = valor;
        public static void Save() => File.WriteAllLines(arquivo, valores.Select(p => p.Key + "=" + p.Value));
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>(), lixo = new List<GameObject>();
        static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action>();
        static string proxima;

        // For the start: the code that builds a scene's objects, by the scene's name.
        public static void Register(string nome, Action construir) => cenas[nome] = construir;

        public static void LoadScene(string nome)
        {
            if (cenas.ContainsKey(nome)) proxima = nome;
            else Debug.Log("Scene '" + nome + "' couldn't be loaded");
        }

        // One frame: Start for the behaviours not yet started, Update, due calls, then what was
        // destroyed goes and a scene asked for loads. Tells whether a scene loaded.
        public static bool RunFrame()
        {
            var ativos = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var b in ativos.Where(b => !b.iniciado))
            {
                b.iniciado = true;
                b.Chamar("Start");
            }
            foreach (var b in ativos) b.Chamar("Update");
            Time.agora += Time.deltaTime;
            MonoBehaviour.Cumprir();
            lixo.ForEach(Remover);
            lixo.Clear();
            if (proxima == null) return false;
            objetos.Where(g => g.transform.parent == null && !g.persistente).ToList().ForEach(Remover);
            Application.loadedLevelName = proxima;
            proxima = null;
            cenas[Application.loadedLevelName]();
            return true;
        }

        static void Remover(GameObject g)
        {
            g.destruido = true;
            g.componentes.ForEach(c => c.destruido = true);
            objetos.Remove(g);
            foreach (var filho in g.transform.filhos) Remover(filho.gameObject);
        }
    }
}
