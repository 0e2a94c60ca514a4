// Small replacement for the NGUI widgets (the asset-store UI kit) that the scripts use.
using UnityEngine;

public class UIPanel : MonoBehaviour {
}

public class UIButton : MonoBehaviour {
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public float alpha = 1f;
}

public class UIInput : MonoBehaviour {
}
