using UnityEngine;

namespace GLOBAL
{
    public class Global : MonoBehaviour
    {
        public static Global Instance;
        public bool changeBag = true;
        public bool showPanel = true;
        public bool isFirstAppear = true;

        private void Awake()
        {
            Instance = this;
        }
        // Use this for initialization
        void Start()
        {
            changeBag = Instance.changeBag;
            showPanel = Instance.showPanel;
            isFirstAppear = Instance.isFirstAppear;
        }

        // Update is called once per frame
        void Update()
        {

        }

    }
}
