/*
 * Shows the local player's level as text and experience progress as an image fill. OnEnable takes
 * the Text from child 0 and the Image from child 2, then subscribes to the group of planes with
 * ID, CurrentExp, NextExp and Level. Both the add handler and the update handler ignore every
 * entity except the one with GamingData.Instance.LocalID, which they pass to UpdateSlider.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class LocalExpAndLevel : MonoBehaviour
{
    private Text txtLevel;
    private Image slider;

    private IGroup<GameEntity> planes;

    void OnEnable ()
    {
        txtLevel = transform.GetChild(0).GetComponent<Text>();
        slider = transform.GetChild(2).GetComponent<Image>();

        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, 
                                                                        GameMatcher.ID,
                                                                        GameMatcher.CurrentExp,
                                                                        GameMatcher.NextExp,
                                                                        GameMatcher.Level));
        planes.OnEntityAdded += AddExp;
        planes.OnEntityUpdated += UpdateExp;
    }

    void OnDisable()
    {
        if(planes != null)
        {
            planes.OnEntityAdded -= AddExp;
            planes.OnEntityUpdated -= UpdateExp;
        }
    }

    /// <summary>
    /// 更新进度
    /// </summary>
    private void UpdateExp(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value != GamingData.Instance.LocalID)
            return;
        UpdateSlider(entity);
    }

    /// <summary>
    /// 添加经验
    /// </summary>
    private void AddExp(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.value != GamingData.Instance.LocalID)
            return;
        UpdateSlider(entity);
    }

    private void UpdateSlider(GameEntity entity)
    {
        txtLevel.text = "Lv." + entity.level.value;
        // The fill is current experience divided by next experience; Image.fillAmount clamps the
        // result to the 0 to 1 range.
        slider.fillAmount = entity.currentExp.value / entity.nextExp.value;
    }
}
