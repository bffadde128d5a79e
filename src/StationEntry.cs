/// <summary>
/// Builds a tile for a station inventory item. It generates the station from the item's string and
/// draws either the station's icon sprite or 8x8 white blocks sized to its footprint. It then adds
/// a crew-type icon chosen from the station's flags, takes the station's hover text, and attaches a
/// hidden destroyed overlay.
/// </summary>
public class StationEntry : CRInfoObject {
    private CRInventoryItem item;
    public Stations currentStation;
    public FSprite damaged;
    private CrewIcon icon;
    public bool intersectsWall;
    public bool foundSpot;

    public StationEntry(CRInventoryItem i){
        item = i;
        Stations s = MasterItemGenerator.GenerateStationByString(i.stringForItem());
        // When there is no icon sprite, white blocks are used instead, laid out to match the
        // footprint. Up to 16x16 gets one block; 16x32 or 32x16 gets two, stacked or side by side;
        // 32x32 gets four in a grid. Each block is offset 4 from the centre.
        if(s.iconString == string.Empty){
            if(s.width <= 16 && s.height <= 16){
                CRobject o = new CRobject();
                o.setSprite("8x8white");
                width = 16;
                height = 16;
                AddChild(o);
            }else if(s.width <= 16 && s.height <= 32 ){
                CRobject o = new CRobject();
                o.setSprite("8x8white");
                o.y -= 4;
                CRobject o2 = new CRobject();
                o2.setSprite("8x8white");
                o2.y += 4;
                width = 16;
                height = 32;
                AddChild(o);
                AddChild(o2);
            }else if(s.width <= 32 && s.height <= 16 ){
                CRobject o = new CRobject();
                o.setSprite("8x8white");
                o.x -= 4;
                CRobject o2 = new CRobject();
                o2.setSprite("8x8white");
                o2.x += 4;
                width = 32;
                height = 16;
                AddChild(o);
                AddChild(o2);
            }else if(s.width <= 32 && s.height <= 32 ){
                CRobject o = new CRobject();
                o.setSprite("8x8white");
                o.x -= 4;
                o.y += 4;
                CRobject o2 = new CRobject();
                o2.setSprite("8x8white");
                o2.x += 4;
                o2.y += 4;
                CRobject o3 = new CRobject();
                o3.setSprite("8x8white");
                o3.x -= 4;
                o3.y -= 4;
                CRobject o4 = new CRobject();
                o4.setSprite("8x8white");
                o4.x += 4;
                o4.y -= 4;
                width = 32;
                height = 32;
                AddChild(o);
                AddChild(o2);
                AddChild(o3);
                AddChild(o4);
            }
            // Width and height are then halved, so 32x16 becomes 16x8.
            width = width / 2;
            height = height / 2;
        }else{
            setSprite(s.iconString);
            // Icon stations keep the sprite's width less 2.
            width = width - 2;
        }
        SetIcon(s);
        hoverInfo = s.hoverInfo;
        currentStation = s;
        // The destroyed overlay starts hidden.
        damaged = new FSprite("tactdestroyed");
        AddChild(damaged);
        damaged.isVisible = false;
    }

    public CRInventoryItem GetItem(){
        return item;
    }

    private void SetIcon(Stations s){
        // Reuses an existing icon. The first matching station flag, in the order tested, picks its
        // look; if none match, its look is left unchanged.
        if(icon == null){
            icon = new CrewIcon();
        }
        icon.isVisible = true;
        AddChild(icon);
        if(s.isTactical){
            icon.SetAsTact();
        }else if(s.isNavigation){
            icon.SetAsNav();
        }else if(s.isScanner){
            icon.SetAsScan();
        }else if(s.isEngineering){
            icon.SetAsEng();
        }else if(s.isFood){
            icon.SetAsFood();
        }else if(s.isMedical){
            icon.SetAsMed();
        }else if(s.isSleep){
            icon.SetAsSleep();
        }else if(s.isEntertainment){
            icon.SetAsEntertainment();
        }
        icon.MoveToFront();
        icon.sortZ = 5;
    }

}
