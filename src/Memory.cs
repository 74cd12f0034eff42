/*
 * Runs a five-stage pickup chain on the object that carries it. At start one random item from the
 * first set is activated. Each later item tagged Item 1 to Item 5 clears the objects of the
 * matching Nivel tag and switches the color grade through the Efectous on this same object. It
 * then activates a random item from the next set, shows its UI icon and replaces the caption.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Memory : MonoBehaviour
{
	public GameObject[] mochilas;
	public GameObject[] auriculares;
	public GameObject[] ukeleles;
	public GameObject[] vinilos;
	public GameObject[] yo;
	public GameObject[] items;

    public Image Bag;
    public Image Headphones;
    public Image Ukelele;
    public Image LongPlay;
    public Image Me;


    public Text Frases;

    void Start()
	{
		Debug.Log(mochilas.Length);

		// Random.Range with ints excludes the upper bound, so a set of 3 yields index 0, 1 or 2,
		// and an empty set throws.
		mochilas[Random.Range(0,mochilas.Length)].SetActive(true);


        GetComponent<Efectous>().ActivarColor(1);


        Frases.text =
            "Cuando te encuentras a ti mismo perdido, ¿eres realmente tú?\n" +
            " ¿Cómo planeas encontrar tu hogar, si aún no te hayas a ti mismo? Perdido en el laberinto.\n" +
            " TU eres el laberinto. Las cosas que consideras importantes,\n" +
            " ¿realmente lo son? Aquí comienza tu camino.\n";
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.CompareTag("Item 1"))
        {

            Pick1();
            // Color is a struct returned by value, so it is copied, made fully opaque and written
            // back to show the icon.
            Color tempBag = Bag.color;
            tempBag.a = 1f;
            Bag.color = tempBag;

            Frases.text = "Aquí guardas las cosas importantes para ti. Guarda y recuerda.\n";
        }
        if (col.gameObject.CompareTag("Item 2"))
        {
            Pick2();
            Color tempHeadphones = Headphones.color;
            tempHeadphones.a = 1f;
            Headphones.color = tempHeadphones;

            Frases.text = "Comprende el mundo y a ti mismo a través de las sensaciones provocadas por la música.\n" +
            " Tristeza y felicidad. Escucha y recuerda.\n";
        }

        if (col.gameObject.CompareTag("Item 3")) 
        {
            Pick3();
            Color tempUkelele = Ukelele.color;
            tempUkelele.a = 1f;
            Ukelele.color = tempUkelele;

            Frases.text = "Tu cuerpo tiene memoria. Conoce su lugar. Toca y recuerda.\n";
        }

        if (col.gameObject.CompareTag("Item 4")) 
        {
            Pick4();
            Color tempPlay = LongPlay.color;
            tempPlay.a = 1f;
            LongPlay.color = tempPlay;


            Frases.text = "Las sensaciones tienen diferentes formas, colores, texturas.\n" +
            " Experimenta, piensa qué te provocan, cómo te hace sentir a ti y a otros. Siente y recuerda.\n";
        }

        if (col.gameObject.CompareTag("Item 5")) 
        {
            Pick5();
            Color tempMe = Me.color;
            tempMe.a = 1f;
            Me.color = tempMe;


            Frases.text = "Te has hallado a ti mismo. Este es sólo el comienzo del camino.\n" +
            " Hay riesgos, felicidad, tristeza, desesperanza y también amor por delante. Tus momentos están contigo.\n" +
            " No pierdas el camino.\nTu hogar está justo frente a ti, donde lo más preciado espera. Atraviesa la puerta. Comienza otra vez, vive y recuerda.\n";
        }
        // Runs for every collider that enters, whatever its tag, so anything touching this trigger
        // is destroyed after the frame.
        Destroy(col.gameObject);

    }

    void Pick1()
	{
        DestroyAllObjects("Nivel 1");



        GetComponent<Efectous>().ActivarColor(2);

        auriculares[Random.Range(0,auriculares.Length)].SetActive(true);

	}
    void Pick2()
    {
        DestroyAllObjects("Nivel 2");


        GetComponent<Efectous>().ActivarColor(3);


        ukeleles[Random.Range(0, ukeleles.Length)].SetActive(true);

    }
    void Pick3()
    {
        DestroyAllObjects("Nivel 3");


        GetComponent<Efectous>().ActivarColor(4);
        vinilos[Random.Range(0, vinilos.Length)].SetActive(true);

    }
    void Pick4()
    {
        DestroyAllObjects("Nivel 4");


        GetComponent<Efectous>().ActivarColor(5);
        yo[Random.Range(0, yo.Length)].SetActive(true);

    }
    /// <summary>
    /// The last stage activates no further item; it only regrades and clears Nivel 5.
    /// </summary>
    void Pick5()
    {

        GetComponent<Efectous>().ActivarColor(6);
        DestroyAllObjects("Nivel 5");


    }
    void DestroyAllObjects(string Niveles)
    {

        // Only active objects are found, so hidden objects with this tag stay; items is
        // overwritten on each call.
        items = GameObject.FindGameObjectsWithTag(Niveles);

        for (var i = 0; i < items.Length; i++)
        {
            Destroy(items[i]);
        }


    }
}
