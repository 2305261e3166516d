/*
 * Runs Jogador.Roda on scripted input lines and checks the printed lines. Index 0 is always the
 * state after loading, and index k is the reply to the k-th line. The constructor deletes the save
 * file and resets the static fields, so each test starts at the cena0 menu. Calling Reinicia
 * mid-test acts as a new launch that keeps the save. The touch tests check camera position and
 * orthographic size.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one class, so xunit runs the tests one at a time.
public class Testes
{
    /// <summary>
    /// xunit builds a new instance for each test, so this runs before every one.
    /// </summary>
    public Testes()
    {
        File.Delete("PlayerPrefs.txt");
        Reinicia();
    }

    /// <summary>
    /// Resets only static state, not PlayerPrefs.txt, so the save survives.
    /// </summary>
    static void Reinicia()
    {
        Control.pgAtual = 0;
        Control.cenaAtual = "cena0";
        Application.quitRequested = false;
    }

    static string[] Joga(params string[] linhas)
    {
        var saida = new StringWriter();
        Jogador.Roda(new StringReader(string.Join("\n", linhas)), saida);
        // Empty entries are removed so the final newline adds no element.
        return saida.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void IniciarSaiDoMenuParaAPrimeiraPagina()
    {
        var linhas = Joga("Iniciar");
        Assert.Equal("cena0 page none: menu", linhas[0]);
        Assert.Equal("cena0 page 0: passaPg jogo menuJogo", linhas[1]);
    }

    [Fact]
    public void PassaPaginaParaNasEscolhas()
    {
        var linhas = Joga("Iniciar", "PassaPagina", "PassaPagina", "PassaPagina", "PassaPagina", "PassaPagina");
        // The fourth PassaPagina shows page 3 and the fifth shows page 4 with escolhas. A sixth
        // changes nothing.
        Assert.Equal("cena0 page 3: passaPg jogo menuJogo", linhas[4]);
        Assert.Equal("cena0 page 4: escolhas jogo menuJogo", linhas[5]);
        Assert.Equal("cena0 page 4: escolhas jogo menuJogo", linhas[6]);
    }

    [Fact]
    public void CarregaCenaAbreNaPrimeiraPaginaESalvaMenosCena0()
    {
        var linhas = Joga("Iniciar", "PassaPagina", "CarregaCena cena1", "CarregaCena cena0");
        Assert.Equal("cena1 page 0: passaPg jogo menuJogo", linhas[3]);
        Assert.Equal("cena0 page none: menu", linhas[4]);
        // cena1 stays saved after the return to cena0.
        Assert.Equal("cena1", PlayerPrefs.GetString("cenaAtual"));
    }

    [Fact]
    public void CarregarContinuaDepoisDeReiniciar()
    {
        Joga("Iniciar", "PassaPagina", "PassaPagina");
        Reinicia();
        // Two PassaPagina before the restart, so Carregar resumes at page 2.
        Assert.Equal("cena0 page 2: passaPg jogo menuJogo", Joga("Carregar")[1]);
        Joga("CarregaCena cena2", "PassaPagina");
        Reinicia();
        Assert.Equal("cena2 page 1: passaPg jogo menuJogo", Joga("Carregar")[1]);
    }

    [Fact]
    public void FimJogoVoltaAoMenu()
    {
        Assert.Equal("cena0 page none: menu passaPg jogo menuJogo", Joga("Iniciar", "FimJogo")[2]);
    }

    [Fact]
    public void SinopseECreditos()
    {
        Assert.Equal("cena0 page none: sinopse", Joga("Sinopse")[1]);
        Assert.Equal("cena0 page none: creditos", Joga("Creditos")[1]);
    }

    [Fact]
    public void ComoJogarEmDoisPassos()
    {
        var linhas = Joga("ComoJogar", "ComoJogar2", "FimComoJogar");
        Assert.Equal("cena0 page none: comoJogar", linhas[1]);
        // escolhasTeste objects are listed after the Control fields.
        Assert.Equal("cena0 page none: comoJogar2 escolhasTeste0 escolhasTeste1", linhas[2]);
        Assert.Equal("cena0 page none: comoJogar2 textoJogo", linhas[3]);
    }

    [Fact]
    public void SairTerminaOPrograma()
    {
        // The initial state plus the reply to Sair; Iniciar is never read.
        Assert.Equal(2, Joga("Sair", "Iniciar").Length);
    }

    [Fact]
    public void ArrastarMoveACameraContraODedo()
    {
        // One finger at (100,100) moving by (30,-60). The camera moves opposite the drag, and the
        // size stays 10.
        Assert.Equal("camera -2.5 5 10", Joga("toque 100 100 30 -60")[1]);
    }

    [Fact]
    public void PincarMudaOZoom()
    {
        // The first line has fingers at 50 and 250, with positions minus deltas at 0 and 300, so
        // the gap shrinks from 300 to 200 and the size becomes 15. The second line widens the gap
        // back and returns the size to 10.
        var linhas = Joga("toque 50 0 50 0 250 0 -50 0", "toque 0 0 -50 0 300 0 50 0");
        Assert.Equal("camera 0 0 15", linhas[1]);
        Assert.Equal("camera 0 0 10", linhas[2]);
    }
}
