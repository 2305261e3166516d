/*
 * Drives a page-by-page picture story and its menu panels. The static pgAtual and cenaAtual
 * survive scene loads, so each scene's Start reads them to show the matching texture from imgst.
 * PassaPagina steps through the pages until the last one reveals the choices, and CarregaCena
 * jumps to another scene at page zero. Salvar and Carregar keep the position in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Control : MonoBehaviour
{
    public static int pgAtual;
    public static string cenaAtual = "cena0";
    public Texture[] imgst;
    public RawImage imgsr;
    public GameObject menu;
    public GameObject escolhas;
    public GameObject passaPg;
    public GameObject jogo;
    public GameObject sinopse;
    public GameObject creditos;
    public GameObject comoJogar;
    public GameObject comoJogar2;
    public GameObject textoJogo;
    public GameObject menuJogo;
    public GameObject[] escolhasTeste;

    public void Start()
    {
       
        // In cena0, a nonzero page means play was resumed through Carregar, so the menu is skipped
        // and the game view reopens. Other scenes start straight on their page.
        if (cenaAtual == "cena0" && pgAtual != 0)
        {
            Iniciar();
            
        }else if(cenaAtual != "cena0")
        {
            imgsr.texture = imgst[pgAtual];
        }
           
    }
    public void Iniciar()
    {
        menu.SetActive(false);
        jogo.SetActive(true);
        passaPg.SetActive(true);
        menuJogo.SetActive(true);
        imgsr.texture = imgst[pgAtual];
        Salvar();
    }

    public void FimJogo()
    {
        menu.SetActive(true);
        imgsr.texture = null;
    }
    public void PassaPagina()
    {
        pgAtual += 1;
        // Clamps at the last index. With 5 textures, going from page 3 to 4 meets 4 >= 4, so the
        // choices appear and the page button hides.
        if(pgAtual >= (imgst.Length - 1))
        {
            pgAtual = imgst.Length - 1;
            escolhas.SetActive(true);
            passaPg.SetActive(false);
        }
       imgsr.texture = imgst[pgAtual];
        Salvar();

    }
    public void CarregaCena(string nomeCena)
    {
        pgAtual = 0;
        cenaAtual = nomeCena;
        // pgAtual was just set to 0, so the check below saves only when the target scene is not
        // cena0.
        SceneManager.LoadScene(nomeCena);
        if(cenaAtual == "cena0" && pgAtual != 0
            ||
            cenaAtual != "cena0")
        {
            Salvar();
        }
    }
    public void Salvar()
    {
         PlayerPrefs.SetInt("pgAtual", pgAtual);
         PlayerPrefs.SetString("cenaAtual", cenaAtual);
    }    
    public void Carregar()
    {
         // Missing keys fall back to page 0 and cena0.
         pgAtual = PlayerPrefs.GetInt("pgAtual");
         cenaAtual = PlayerPrefs.GetString("cenaAtual", "cena0");
         SceneManager.LoadScene(cenaAtual);
    }
    

    public void Sinopse()
    {
        menu.SetActive(false);
        sinopse.SetActive(true);
    }
    public void ComoJogar()
    {
        menu.SetActive(false);
        comoJogar.SetActive(true);
    }
    public void ComoJogar2()
    {
        menu.SetActive(false);
        comoJogar.SetActive(false);
        comoJogar2.SetActive(true);
        foreach (GameObject c in escolhasTeste)
        {
            c.SetActive(true);
        }
    }
    public void FimComoJogar()
    {
        foreach (GameObject c in escolhasTeste)
        {
            c.SetActive(false);
        }
        textoJogo.SetActive(true);
    }

    public void Creditos()
    {
        menu.SetActive(false);
        creditos.SetActive(true);
    }
    public void Sair()
    {
        Application.Quit();
    }
}
