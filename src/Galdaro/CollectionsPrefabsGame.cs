using UnityEngine;

//Коллекция префабов в игре
public class CollectionsPrefabsGame : MonoBehaviour {

    private static CollectionsPrefabsGame _this;

    public GameObject markForBuild; //оранжевая метка для покупки
    public GameObject markLine; //линия для типа стройки

    private void Awake() {
        useGUILayout = false;
        _this = this;
    }

    public static GameObject MarkForBuild {
        get { return _this.markForBuild; }
    }

    public static GameObject MarkLine {
        get { return _this.markLine; }
    }
}
