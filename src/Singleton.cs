using UnityEngine;

public class Singleton<T> : MonoBehaviour where T:MonoBehaviour {
    private static T instance;
    public static T Instance
    {
        get
        {
            // Finds an existing T in the scene, or else creates a persistent GameObject holding
            // one. Unity treats destroyed objects as null, so a fresh lookup runs after Destroy.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(T)) as T; //스크립트 이름을 받아옴, 형변환
                if (instance == null)
                {                                           //이름과 같은 스크립트가 없을경우
                    GameObject obj = new GameObject();      //게임오브젝트 하나 만들고
                    instance = obj.AddComponent(typeof(T)) as T;    //자신의 스크립트 넣어주고
                    obj.name = "_" + typeof(T).ToString();      //게임오브젝트 이름은 스크립트 명
                    DontDestroyOnLoad(obj);     //씬 넘어가도 꺼지지 않게
                }
            }
            return instance;
        }

    }
    void OnApplicationQuit()
    {
        instance = null;
    }
}
