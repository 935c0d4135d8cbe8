using UnityEngine;

/// <summary>
/// Supplies pages to a paged scroll view on demand; pages returned by ProvidePage are handed back
/// to RemovePage for reuse.
/// </summary>
public interface IPageProvider {
  /// Get the horizontal spacing between adjacent pages, in local canvas units.
  /// @return The spacing between pages.
  float GetSpacing();
  /// Get the number of pages this provider can provided.
  /// @return The number of pages provided.
  int GetNumberOfPages();
  /// This function is called when a new page needs to be loaded into the scroll view.
  /// In less pagination related words it means one of the page transform is currently
  /// visible to the user, therefore needs to be loaded, so the user can view its contents.
  /// @param index An integer that is used to specify which page is being provided.
  /// @return A RectTransform that is the parent of the page. If this is null a placeholder
  ///     page will take the page's place.
  RectTransform ProvidePage(int index);
  /// This function is called when a page needs to be removed. In less pagination related
  /// words. It means that the user is done viewing this page, so its resousrce can be
  /// recycled, thus preventing memory leaks.
  /// @param index An integer that is used to specify which page is being provided.
  /// @param page A RectTransform that was returned when the ProvidePage was called.
  ///     This is mostly so implementation of this function won't have to keep track of them.
  void RemovePage(int index, RectTransform page);
}
