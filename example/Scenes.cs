// The game's three scenes, made in code as the engine loads a scene file: the objects are made,
// the scripts attached and their fields set; Engine.Load then wakes them. Art is blank
// placeholders named after their fields; prefabs are objects kept out of the running scene.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	public static void Register() {
		Engine.scenes["Fisrt"] = Game;
		Engine.scenes["carSelect"] = CarScreen;
		Engine.scenes["TerrainSelect"] = TerrainScreen;
	}

	static void Game() {
		GameObject camera = SceneObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(991.4496f, 1.45404f, 17.55628f);
		SceneObject("persistent").AddComponent<doNotDestroy>();
		GameObject game = SceneObject("game");
		game.AddComponent<AudioSource>();
		moveCar m = Art(game.AddComponent<moveCar>());
		m.otherObj = camera.transform;
		m.myCar = PlayerCar("myCar");
		m.myCar1 = PlayerCar("myCar1");
		m.enemyCar1 = Car("enemyCar1", new Vector3(2, 2, 4));
		m.enemyCar2 = Car("enemyCar2", new Vector3(2.5f, 3, 8));
		m.obstacle1 = Box("obstacle1", new Vector3(2, 2, 2));
		m.obstacle2 = Box("obstacle2", new Vector3(2, 2, 2));
		m.obstacle3 = Box("obstacle3", new Vector3(3, 2, 3));
		m.obstacle4 = Box("obstacle4", new Vector3(1, 3, 1));
		m.myTerrain1 = new GameObject("myTerrain1");
		m.myTerrain2 = new GameObject("myTerrain2");
		m.myTerrain3 = new GameObject("myTerrain3");
		m.myRunText = Text("myRunText");
	}

	static void CarScreen() {
		GameObject screen = SceneObject("carSelect");
		screen.AddComponent<AudioSource>();
		carSelect c = Art(screen.AddComponent<carSelect>());
		c.myCube = new GameObject("myCube");
		c.myCar1 = PlayerCar("myCar");
		c.myCar2 = PlayerCar("myCar1");
		c.myText = Text("myText");
		c.myText1 = Text("myText1");
		c.myText2 = Text("myText2");
	}

	static void TerrainScreen() {
		GameObject screen = SceneObject("TerrainSelect");
		screen.AddComponent<AudioSource>();
		TerrainSelect t = Art(screen.AddComponent<TerrainSelect>());
		t.myTerrain1 = new GameObject("myTerrain1");
		t.myTerrain2 = new GameObject("myTerrain2");
		t.myTerrain3 = new GameObject("myTerrain3");
		t.myText1 = Text("myText1");
		t.myText2 = Text("myText2");
	}

	static GameObject SceneObject(string name) {
		GameObject g = new GameObject(name);
		Engine.objects.Add(g);
		return g;
	}

	static GUIText Text(string name) {
		return SceneObject(name).AddComponent<GUIText>();
	}

	// Every texture and clip field of the script gets a blank placeholder named after the field.
	static T Art<T>(T script) {
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip)) {
				UnityEngine.Object art = (UnityEngine.Object) Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(script, art);
			}
		}
		return script;
	}

	// The sizes are the colliders' boxes: a car meets another in its lane and passes one a lane away.
	static GameObject Box(string name, Vector3 size) {
		GameObject box = new GameObject(name);
		box.transform.localScale = size;
		box.AddComponent<Collider>();
		return box;
	}

	static GameObject Car(string name, Vector3 size) {
		GameObject car = Box(name, size);
		GameObject body = new GameObject("carBody");
		body.AddComponent<Renderer>();
		body.transform.parent = car.transform;
		return car;
	}

	static GameObject PlayerCar(string name) {
		GameObject car = Car(name, new Vector3(2, 3, 4));
		car.AddComponent<Rigidbody>();
		car.AddComponent<carCollider>();
		foreach (string wheel in new[] { "Right_Rear", "Right_Front", "Left_Rear", "Left_Front" }) {
			new GameObject(wheel).transform.parent = car.transform;
		}
		return car;
	}
}
