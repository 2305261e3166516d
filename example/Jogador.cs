// The console player: it does the Unity engine's part, turning typed lines into button calls and touches.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each public GameObject field of Control is rebuilt here on every scene load. A field is active
/// only if its name is in the list for that scene.
/// </summary>
public static class Jogador
{
    /// <summary>
    /// Name of the loaded scene. It starts every state line, so after "CarregaCena cena1" the state
    /// reads "cena1 page 0: …".
    /// </summary>
    static string cena;
    static Control control;
    static movimentandocamera camera;

    public static void Main() => Roda(Console.In, Console.Out);

    /// <summary>
    /// Prints the state after the first load, then one line per input line. Stops at end of input,
    /// or before reading the next line once Application.quitRequested is set, so input after "Sair"
    /// is never read.
    /// </summary>
    public static void Roda(TextReader entrada, TextWriter saida)
    {
        Carrega(Control.cenaAtual);
        saida.WriteLine(Estado());
        for (string linha; !Application.quitRequested && (linha = entrada.ReadLine()) != null;)
            saida.WriteLine(Executa(linha));
    }

    static void Carrega(string nome)
    {
        // Cleared first so that a request already handled does not trigger the same load again
        // after the next button.
        SceneManager.requested = null;
        cena = nome;
        // Objects active at load: only "menu" in cena0, and the three game objects in any other
        // scene.
        var ativos = nome == "cena0" ? new[] { "menu" } : new[] { "jogo", "passaPg", "menuJogo" };
        GameObject Novo(string nomeObjeto)
        {
            var objeto = new GameObject(nomeObjeto);
            objeto.SetActive(ativos.Contains(nomeObjeto));
            return objeto;
        }
        control = new Control();
        foreach (var campo in typeof(Control).GetFields().Where(c => c.FieldType == typeof(GameObject)))
            campo.SetValue(control, Novo(campo.Name));
        // This is an array, not a GameObject field, so it is filled separately. Neither name is in
        // the list, so both start inactive.
        control.escolhasTeste = new[] { Novo("escolhasTeste0"), Novo("escolhasTeste1") };
        // Five textures; Estado reports the page as the index of the shown texture in this array.
        control.imgst = Enumerable.Range(0, 5).Select(_ => new Texture()).ToArray();
        control.imgsr = new RawImage();
        // A new camera per load, with size 10 as the zoom baseline.
        Camera.main = new Camera { orthographicSize = 10 };
        camera = new movimentandocamera();
        control.Start();
        Chama(camera, "Start");
    }

    // The engine calls Start and Update by name, private as they are.
    static void Chama(object alvo, string metodo) =>
        alvo.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(alvo, null);

    /// <summary>
    /// Input words are split on single spaces.
    /// </summary>
    static string Executa(string linha)
    {
        var partes = linha.Split(' ');
        if (partes[0] == "toque")
        {
            // Numbers come in fours per finger (x, y, dx, dy); integer division drops any leftover
            // numbers.
            var n = partes.Skip(1).Select(float.Parse).ToArray();
            Input.touches = Enumerable.Range(0, n.Length / 4).Select(i => new Touch
            {
                position = new Vector2(n[4 * i], n[4 * i + 1]),
                deltaPosition = new Vector2(n[4 * i + 2], n[4 * i + 3]),
                phase = TouchPhase.Moved
            }).ToArray();
            // Fixed so each "toque" line counts as one frame.
            Time.deltaTime = 1 / 60f;
            Chama(camera, "Update");
            var posicao = Camera.main.transform.position;
            // Two decimals at most, so for example -2.5 prints as "-2.5".
            return $"camera {posicao.x:0.##} {posicao.y:0.##} {Camera.main.orthographicSize:0.##}";
        }
        // Only public instance methods declared on Control itself match. Arguments are passed as
        // strings, and their count must equal the words after the name.
        var botao = typeof(Control).GetMethod(partes[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (botao == null || botao.GetParameters().Length != partes.Length - 1)
            return "no button: " + linha;
        botao.Invoke(control, partes.Skip(1).ToArray());
        // LoadScene only records the name, so the scene is rebuilt once the button call returns.
        if (SceneManager.requested != null)
            Carrega(SceneManager.requested);
        return Estado();
    }

    static string Estado()
    {
        // A texture not in imgst, null included, gives -1, printed as "none".
        int pagina = Array.IndexOf(control.imgst, control.imgsr.texture);
        // Names of active objects in GetFields order, then escolhasTeste0 and escolhasTeste1.
        var ativos = typeof(Control).GetFields().Select(c => c.GetValue(control)).OfType<GameObject>()
            .Concat(control.escolhasTeste).Where(o => o.activeSelf).Select(o => o.name);
        return $"{cena} page {(pagina < 0 ? "none" : "" + pagina)}: {string.Join(" ", ativos)}";
    }
}
