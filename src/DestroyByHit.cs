using UnityEngine;
using UnityEngine.UI;

public class DestroyByHit : MonoBehaviour {
	private GameObject Banana;
	private GameObject Palm;
	private GameObject PalmTube;
	/// <summary>
	/// One score shared by all instances; every instance's Start sets it to zero.
	/// </summary>
	private static int counter; //Стартовые очки
	float targetY;
	private GameObject point;

	public static int CounterPoint {
		get {
			return counter;
		}
	}

	// При старте в начале игры скрипт находит объекты со звуком
	void Start () {
		counter = 0; //счёт очков
		targetY = 1f;
		//находим объекты со звуком
		Banana = GameObject.FindWithTag("banana");
		Debug.Log("banana: " + Banana);
		Palm = GameObject.FindWithTag("palm");
		PalmTube = GameObject.FindWithTag("palmtube");
		if (MainMenu.IsMute)
		{
			Banana.GetComponent<AudioSource>().mute = true;
			Palm.GetComponent<AudioSource>().mute = true;
			PalmTube.GetComponent<AudioSource>().mute = true;
		}
	}

	void Awake(){
	}

	void Update () {
		PositionChanging(targetY);
	}

	void PositionChanging(float targetY){
		Vector3 position = new Vector3(transform.position.x, targetY, transform.position.z);
		// Closes a fixed share of the remaining gap each frame, so motion eases; at 60 fps about
		// 8% of the distance to height targetY.
		transform.position = Vector3.Lerp(transform.position, position, 5 * Time.deltaTime);
	}

	// При любом столкновении прилогаемого скрипта с другими объекктами
	void OnTriggerEnter(Collider other){
		
		// что б не удалялся объект point
		// A target already hit scores no more.
		if(other.tag == "point" || targetY == 10f) {
			return;
		}

		// Если объект содержит тэг point1 та убивает его и начисляет 1 очко в общий счётчик
		if(gameObject.tag == "point1"){
			counter += 1;
			Banana.GetComponent<AudioSource>().Play();
		}
		else if(gameObject.tag == "point2"){
			counter += 2;
			PalmTube.GetComponent<AudioSource>().Play();

		}
		else if(gameObject.tag == "point3"){
			counter += 3;
			Palm.GetComponent<AudioSource>().Play();
		}
		// The higher target makes the object rise during the half second before it is destroyed.
		targetY = 10f;
		// Тaм же есть таняйм лагает что б объект можно было убить (уничтожити)
		Destroy(gameObject, 0.5f);
	}
	void OnTriggerExit(Collider other) {
	}
}
