
/*
 * Contract for an overview of connection thumbnails: refresh, remove, resize, toolbar placement
 * and a selection callback.
 */
namespace prileno.jalraLiaCommonLib.Interfaces
{
	public interface IOverviewDocument
	{
		void RefreshThumbnail(IConnectionDocument connDoc);
		void RemoveThumbnail(IConnectionDocument connDoc);
		void ChangeThumbnailSize(ThumbnailSize thumbnailSize);
		void ChangeToolbarPosition(ToolbarPosition toolbarPosition);

		ThumbnailSelectedDelegate	ThumbnailSelected{get; set;}
	}
}
