// Stand-in for NGUI 2.x's UISlicedSprite: a sprite drawn in nine slices; here the same as UISprite.
public class UISlicedSprite : UISprite
{
}
