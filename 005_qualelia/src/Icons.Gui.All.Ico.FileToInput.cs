/*
 * Exposes named GUI icons as static methods on the nested class Icons.Gui.All.Ico, so callers
 * write qualelia.Icons.Gui.All.Ico.FlagGermany() instead of passing a raw string around. Each
 * method shown is a single statement that hands a fixed lower-case, underscore-separated key to
 * qualelia.AssemblyStreamHelper.GetGuiIcon and returns the Icon it gets back. No fields or shared
 * state live here, and the methods can be called in any order. The same key is also attached to
 * each method through IconFileNameIdentifier, so it can be read from the method's metadata as well
 * as from its body. The compiler merges the many separate partial Ico blocks into one class, so
 * the split has no effect at run time.
 */
namespace qualelia
{
    using System.Drawing;

    public static partial class Icons//Generated
    {
        public static partial class Gui//Generated
        {
            public static partial class All//Generated
            {
                public static partial class Ico
                {
                    /// <summary>
                    /// The method name comes from the key. Splitting "file_dat_folder_new" at
                    /// underscores gives file, dat, folder and new. Capitalizing only the first
                    /// letter of each segment and joining them gives FileDatFolderNew. Each method
                    /// in this file follows that rule, so a new entry's name can be predicted from
                    /// its key.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_folder_new")]
                    public static Icon FileDatFolderNew()
                    {
                        // The key is passed on unchanged. This string and the attribute argument
                        // above must stay identical; if only one is edited, the metadata names a
                        // different resource from the one the method loads. What happens for a key
                        // that cannot be resolved is decided inside GetGuiIcon, because this
                        // method adds no check or fallback of its own.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_dat_folder_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_dat_folder_one_new" is a separate key from "file_dat_folder_new"
                    /// above. The extra "one" segment selects a different resource and is not an
                    /// option applied to the same icon.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_folder_one_new")]
                    public static Icon FileDatFolderOneNew()
                    {
                        // As in every method here, the argument is a literal. Nothing about the
                        // returned icon can be chosen at the call site, so each visual variant
                        // needs its own key and its own method.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_dat_folder_one_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_dat_folder_one_time" and the "_failed" entry that follows are two
                    /// independent keys. The failed look is not composed at run time from this icon
                    /// plus a state.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_folder_one_time")]
                    public static Icon FileDatFolderOneTime()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_dat_folder_one_time");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The longest key in the file_dat_folder group. Its name follows the same
                    /// rule: five segments give FileDatFolderOneTimeFailed.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_folder_one_time_failed")]
                    public static Icon FileDatFolderOneTimeFailed()
                    {
                        // Like the other calls, this passes the key exactly as written in the
                        // attribute. Keep the two strings equal if either one is renamed.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_dat_folder_one_time_failed");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_dat_new" has no folder segment, so it maps to a different resource
                    /// from FileDatFolderNew even though both end in "new".
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_new")]
                    public static Icon FileDatNew()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_dat_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_dat_reprocessing" is a single trailing segment, so it becomes
                    /// Reprocessing with one capital letter.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_reprocessing")]
                    public static Icon FileDatReprocessing()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_dat_reprocessing");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Start of the file_document entries. Add and delete are separate keys rather
                    /// than one icon with a parameter, which matches the one-key-per-method pattern
                    /// used throughout.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_document_add")]
                    public static Icon FileDocumentAdd()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_document_add");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("file_document_delete")]
                    public static Icon FileDocumentDelete()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_document_delete");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "layout" and "outline" below are sibling segments under file_document. Each
                    /// is looked up on its own.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_document_layout")]
                    public static Icon FileDocumentLayout()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_document_layout");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("file_document_outline")]
                    public static Icon FileDocumentOutline()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_document_outline");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_document_outline_empty" extends the previous key by one segment.
                    /// FileDocumentOutline and FileDocumentOutlineEmpty therefore return different
                    /// icons, not the same icon in two states.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_document_outline_empty")]
                    public static Icon FileDocumentOutlineEmpty()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_document_outline_empty");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The file_ext_folder group has a base key plus "_failed" and "_new" variants.
                    /// Each of the three has its own method and its own literal.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_ext_folder")]
                    public static Icon FileExtFolder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_ext_folder");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("file_ext_folder_failed")]
                    public static Icon FileExtFolderFailed()
                    {
                        // Passes "file_ext_folder_failed". The suffix is part of the key string,
                        // so a change to the suffix naming has to be made in the key, in the
                        // attribute and in the method name together.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_ext_folder_failed");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("file_ext_folder_new")]
                    public static Icon FileExtFolderNew()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_ext_folder_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "questionmark" is one segment with no underscore, so only its first letter
                    /// is raised and the method is FileGroupQuestionmark, not
                    /// FileGroupQuestionMark. Anyone searching for the method by expected spelling
                    /// should use the key's segmentation.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_group_questionmark")]
                    public static Icon FileGroupQuestionmark()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_group_questionmark");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// A three-letter segment is capitalized like any other. "hdq" becomes Hdq, not
                    /// HDQ, which gives FileHdq.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_hdq")]
                    public static Icon FileHdq()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_hdq");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Same rule as FileHdq: "pdc" becomes Pdc. The short file_* keys that follow
                    /// differ only in that last segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_pdc")]
                    public static Icon FilePdc()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_pdc");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_pdo" is the base of the file_pdo group. The folder, new and upload
                    /// variants below are distinct keys that share this prefix.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_pdo")]
                    public static Icon FilePdo()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_pdo");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Adding "_folder" to "file_pdo" yields a separate resource key, so
                    /// FilePdoFolder and FilePdo are not interchangeable.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_pdo_folder")]
                    public static Icon FilePdoFolder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_pdo_folder");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("file_pdo_new")]
                    public static Icon FilePdoNew()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_pdo_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "file_pdo_upload" ends the file_pdo variants. Like the others, it takes no
                    /// argument and always passes the same literal.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_pdo_upload")]
                    public static Icon FilePdoUpload()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_pdo_upload");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "roh" is a single segment and becomes Roh.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_roh")]
                    public static Icon FileRoh()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_roh");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "xml" becomes Xml, following the same first-letter-only rule as the other
                    /// short segments.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_xml")]
                    public static Icon FileXml()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("file_xml");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// A one-segment key gives a one-word method, here Filter. "filter_remove"
                    /// below adds a second segment and a second word.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("filter")]
                    public static Icon Filter()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("filter");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("filter_remove")]
                    public static Icon FilterRemove()
                    {
                        // Passes "filter_remove". The remove look has its own key instead of being
                        // an overlay added by this method.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("filter_remove");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "flag" key is separate from the country flags below, which each
                    /// add a country segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag")]
                    public static Icon Flag()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Each country has two entries: a plain key and one ending in "_border".
                    /// FlagBrazil and FlagBrazilBorder therefore load two different resources.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_brazil")]
                    public static Icon FlagBrazil()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_brazil");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The "_border" suffix is the only difference from the previous key. It is
                    /// part of the literal, so no method here adds a border to an icon.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_brazil_border")]
                    public static Icon FlagBrazilBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_brazil_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Same two-entry pattern as Brazil: "flag_china" here and "flag_china_border"
                    /// next.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_china")]
                    public static Icon FlagChina()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_china");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_china_border")]
                    public static Icon FlagChinaBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_china_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The France pair follows the plain-then-border layout used for every country
                    /// in this group.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_france")]
                    public static Icon FlagFrance()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_france");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_france_border")]
                    public static Icon FlagFranceBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_france_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "flag_germany" and "flag_germany_border" form another pair. Each method
                    /// returns exactly one of them.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_germany")]
                    public static Icon FlagGermany()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_germany");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_germany_border")]
                    public static Icon FlagGermanyBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_germany_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Italy follows the same pair pattern. Supporting a new country needs two keys
                    /// and two methods if both looks are wanted.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_italy")]
                    public static Icon FlagItaly()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_italy");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_italy_border")]
                    public static Icon FlagItalyBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_italy_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The Japan pair again: plain key here, "_border" key next.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_japan")]
                    public static Icon FlagJapan()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_japan");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_japan_border")]
                    public static Icon FlagJapanBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_japan_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "flag_remove" sits among the country flags but is not a country. It pairs
                    /// with "flag" in the way "filter_remove" pairs with "filter".
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_remove")]
                    public static Icon FlagRemove()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_remove");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The Russia pair follows the same plain and "_border" layout.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_russia")]
                    public static Icon FlagRussia()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_russia");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_russia_border")]
                    public static Icon FlagRussiaBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_russia_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The Spain pair; the method names differ only by the trailing Border word.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_spain")]
                    public static Icon FlagSpain()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_spain");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_spain_border")]
                    public static Icon FlagSpainBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_spain_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "usa" is one segment, so it becomes Usa, not USA, which gives FlagUsa and
                    /// FlagUsaBorder.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_usa")]
                    public static Icon FlagUsa()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_usa");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flag_usa_border")]
                    public static Icon FlagUsaBorder()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flag_usa_border");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// In the flash_filled group the colour is the last key segment. There is no
                    /// colour parameter: blue, gray, green and orange each have their own method,
                    /// so a new colour needs a new key and method.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_blue")]
                    public static Icon FlashFilledBlue()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_filled_blue");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "gray" is spelled as in the key. The method name copies the segment, so the
                    /// spelling has to match the resource key exactly.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_gray")]
                    public static Icon FlashFilledGray()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_filled_gray");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_green")]
                    public static Icon FlashFilledGreen()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_filled_green");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "flash_filled_green_new" adds a segment after the colour and is distinct
                    /// from FlashFilledGreen.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_green_new")]
                    public static Icon FlashFilledGreenNew()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_filled_green_new");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_orange")]
                    public static Icon FlashFilledOrange()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_filled_orange");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "flash_outline" is the unfilled counterpart of the flash_filled keys and has
                    /// no colour segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_outline")]
                    public static Icon FlashOutline()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_outline");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Adds "_new" to "flash_outline", giving a separate key in the same way as
                    /// "flash_filled_green_new".
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_outline_new")]
                    public static Icon FlashOutlineNew()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flash_outline_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The three segments flip, mirror and view give FlipMirrorView. The name
                    /// describes only the key, not any flipping done by code.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flip_mirror_view")]
                    public static Icon FlipMirrorView()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("flip_mirror_view");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Start of the folder keys. Actions (add, browse, remove, search, up), colours
                    /// (blue, gray) and states (closed, open, new) are all separate literals with
                    /// their own methods.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_add")]
                    public static Icon FolderAdd()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_add");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_blue")]
                    public static Icon FolderBlue()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_blue");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_browse")]
                    public static Icon FolderBrowse()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_browse");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "folder_closed" and "folder_closed_function" below are separate keys. Each
                    /// closed or open variant is its own resource.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_closed")]
                    public static Icon FolderClosed()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_closed");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_closed_function")]
                    public static Icon FolderClosedFunction()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_closed_function");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// A colour variant of the folder key. It has no link to "folder_blue" beyond
                    /// the shared prefix.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_gray")]
                    public static Icon FolderGray()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_gray");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_new")]
                    public static Icon FolderNew()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_new");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "folder_open" is the base of several open variants: backup, function, move,
                    /// simulation and test. Each of these appends one segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open")]
                    public static Icon FolderOpen()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_open");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_backup")]
                    public static Icon FolderOpenBackup()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_open_backup");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Mirrors FolderClosedFunction on the open side. Switching between open and
                    /// closed means calling the other method, because no method here takes a state.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_function")]
                    public static Icon FolderOpenFunction()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_open_function");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_move")]
                    public static Icon FolderOpenMove()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_open_move");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Passes "folder_open_simulation". As with its siblings, the literal fully
                    /// determines the icon.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_simulation")]
                    public static Icon FolderOpenSimulation()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_open_simulation");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_test")]
                    public static Icon FolderOpenTest()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_open_test");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The removal variant of the folder keys.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_remove")]
                    public static Icon FolderRemove()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_remove");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("folder_search")]
                    public static Icon FolderSearch()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_search");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "folder_up" ends the folder group. "up" becomes Up by the same first-letter
                    /// rule.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_up")]
                    public static Icon FolderUp()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("folder_up");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// A two-letter single-segment key: "fx" gives Fx.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fx")]
                    public static Icon Fx()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("fx");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("fx_boxed")]
                    public static Icon FxBoxed()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("fx_boxed");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Four segments, fx, boxed, filled and orange, give FxBoxedFilledOrange. It
                    /// differs from FxFilledOrange below only by the "boxed" segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fx_boxed_filled_orange")]
                    public static Icon FxBoxedFilledOrange()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("fx_boxed_filled_orange");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("fx_filled_orange")]
                    public static Icon FxFilledOrange()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("fx_filled_orange");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "fx_script" closes the fx keys.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fx_script")]
                    public static Icon FxScript()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("fx_script");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "gauge" key heads a group of gauge variants that each add one or
                    /// two segments.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("gauge")]
                    public static Icon Gauge()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "circrange" is one segment, so it becomes Circrange with a single capital,
                    /// and "gauge_linrange" later becomes GaugeLinrange.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_circrange")]
                    public static Icon GaugeCircrange()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_circrange");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The circular gauge keys come in three forms: plain, "_scale" and "_twice".
                    /// Each is its own method.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_circular")]
                    public static Icon GaugeCircular()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_circular");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_circular_scale")]
                    public static Icon GaugeCircularScale()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_circular_scale");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_circular_twice")]
                    public static Icon GaugeCircularTwice()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_circular_twice");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The linear gauge keys match the circular ones with "linear" in place of
                    /// "circular", plus a "_pointer" form.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_linear")]
                    public static Icon GaugeLinear()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_linear");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_linear_pointer")]
                    public static Icon GaugeLinearPointer()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_linear_pointer");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_linear_scale")]
                    public static Icon GaugeLinearScale()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_linear_scale");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_linear_twice")]
                    public static Icon GaugeLinearTwice()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_linear_twice");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_linrange")]
                    public static Icon GaugeLinrange()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_linrange");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "gauge_numindics" and "gauge_numindic" differ only by a trailing s. The
                    /// methods GaugeNumindics and GaugeNumindic differ the same way, so picking the
                    /// wrong one returns the other key's icon without any error from this code.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_numindics")]
                    public static Icon GaugeNumindics()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_numindics");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_numindic")]
                    public static Icon GaugeNumindic()
                    {
                        // Passes the singular "gauge_numindic". Compare with the plural key two
                        // methods up before changing either.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_numindic");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Passes "gauge_pointer", the last gauge key. It is distinct from
                    /// "gauge_linear_pointer".
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("gauge_pointer")]
                    public static Icon GaugePointer()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("gauge_pointer");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Colour as the last segment again: go, filled and green give GoFilledGreen.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("go_filled_green")]
                    public static Icon GoFilledGreen()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("go_filled_green");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "graph" key; the graph_* entries below add direction, folder or hd
                    /// segments.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("graph")]
                    public static Icon Graph()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("graph");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Left and right arrows are two keys, "graph_dotted_arrow_left" and
                    /// "graph_dotted_arrow_right", with no shared method that takes a direction.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("graph_dotted_arrow_left")]
                    public static Icon GraphDottedArrowLeft()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("graph_dotted_arrow_left");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("graph_dotted_arrow_right")]
                    public static Icon GraphDottedArrowRight()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("graph_dotted_arrow_right");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Passes "graph_folder_offline". The offline state is part of the key string.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("graph_folder_offline")]
                    public static Icon GraphFolderOffline()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("graph_folder_offline");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("graph_hd")]
                    public static Icon GraphHd()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("graph_hd");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Comparison icons: "greater_than" and "greater_than_or_equal" become
                    /// GreaterThan and GreaterThanOrEqual, one capital per segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("greater_than")]
                    public static Icon GreaterThan()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("greater_than");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("greater_than_or_equal")]
                    public static Icon GreaterThanOrEqual()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("greater_than_or_equal");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "grid_raster" key. The filled_blue, lock, remove and
                    /// remove_selection entries below each extend it.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("grid_raster")]
                    public static Icon GridRaster()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("grid_raster");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("grid_raster_filled_blue")]
                    public static Icon GridRasterFilledBlue()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("grid_raster_filled_blue");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("grid_raster_lock")]
                    public static Icon GridRasterLock()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("grid_raster_lock");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("grid_raster_remove")]
                    public static Icon GridRasterRemove()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("grid_raster_remove");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Five segments give GridRasterRemoveSelection. It is a separate key from
                    /// "grid_raster_remove".
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("grid_raster_remove_selection")]
                    public static Icon GridRasterRemoveSelection()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("grid_raster_remove_selection");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "group_ungroup" is one key with two segments, so a single method
                    /// GroupUngroup returns it.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("group_ungroup")]
                    public static Icon GroupUngroup()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("group_ungroup");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Two adjacent one-letter segments each become a capital, so "g_e_module"
                    /// gives GEModule. The underscores are dropped, so the name alone does not show
                    /// that G and E were separate segments.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("g_e_module")]
                    public static Icon GEModule()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("g_e_module");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Down and up are separate keys, "hd_server_down" and "hd_server_up". Showing
                    /// a status change means choosing between the two methods.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("hd_server_down")]
                    public static Icon HdServerDown()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("hd_server_down");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("hd_server_up")]
                    public static Icon HdServerUp()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("hd_server_up");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "hd_time_period" key. The arrow, disabled and pdo variants below
                    /// each add one segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("hd_time_period")]
                    public static Icon HdTimePeriod()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("hd_time_period");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("hd_time_period_arrow")]
                    public static Icon HdTimePeriodArrow()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("hd_time_period_arrow");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The disabled look is a separate key here, not something this method derives
                    /// from the plain icon.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("hd_time_period_disabled")]
                    public static Icon HdTimePeriodDisabled()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("hd_time_period_disabled");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("hd_time_period_pdo")]
                    public static Icon HdTimePeriodPdo()
                    {
                        // Passes "hd_time_period_pdo", the last hd_time_period variant.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("hd_time_period_pdo");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Keys that start with the library prefix keep that prefix in the method name,
                    /// as QualeliaCmcModule.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_cmc_module")]
                    public static Icon QualeliaCmcModule()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_cmc_module");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "qualelia_maqs" key. The headstation and module entries below
                    /// extend it by one or more segments.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs")]
                    public static Icon QualeliaMaqs()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_headstation")]
                    public static Icon QualeliaMaqsHeadstation()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_headstation");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "io" is a two-letter segment and becomes Io, which gives
                    /// QualeliaMaqsHeadstationVoltageIo.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_headstation_voltage_io")]
                    public static Icon QualeliaMaqsHeadstationVoltageIo()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_headstation_voltage_io");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "qualelia_maqs_module" is the base for the module variants below, which add
                    /// segments such as fo, power, voltage, analog, digital, input and output.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module")]
                    public static Icon QualeliaMaqsModule()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "fo" becomes Fo by the same rule used for every short segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_fo")]
                    public static Icon QualeliaMaqsModuleFo()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_fo");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Power and voltage, analog and digital, and input and output combine into
                    /// separate keys. Each combination present has its own method, and any
                    /// combination not listed has none.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_analog_input")]
                    public static Icon QualeliaMaqsModulePowerAnalogInput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_power_analog_input");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_analog_output")]
                    public static Icon QualeliaMaqsModulePowerAnalogOutput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_power_analog_output");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Seven segments give QualeliaMaqsModulePowerVoltageAnalogInput. Only the
                    /// segment order in the key decides the word order in the name.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_voltage_analog_input")]
                    public static Icon QualeliaMaqsModulePowerVoltageAnalogInput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_power_voltage_analog_input");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_voltage_analog_output")]
                    public static Icon QualeliaMaqsModulePowerVoltageAnalogOutput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_power_voltage_analog_output");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Without the "power" segment this is a different key from
                    /// QualeliaMaqsModulePowerVoltageAnalogInput above.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_analog_input")]
                    public static Icon QualeliaMaqsModuleVoltageAnalogInput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_voltage_analog_input");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_analog_output")]
                    public static Icon QualeliaMaqsModuleVoltageAnalogOutput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_voltage_analog_output");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The digital counterpart of QualeliaMaqsModuleVoltageAnalogInput. Only the
                    /// "digital" segment differs.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_digital_input")]
                    public static Icon QualeliaMaqsModuleVoltageDigitalInput()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_voltage_digital_input");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_digital_output")]
                    public static Icon QualeliaMaqsModuleVoltageDigitalOutput()
                    {
                        // Passes the digital output key, the last of the maqs module variants.
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_maqs_module_voltage_digital_output");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "mcom" is one segment, so it gives Mcom. This differs from "m_eip" below,
                    /// where the m stands alone.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_mcom_module")]
                    public static Icon QualeliaMcomModule()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_mcom_module");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The single-letter segment "m" turns into a capital M, which gives
                    /// QualeliaMEip.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_m_eip")]
                    public static Icon QualeliaMEip()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_m_eip");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Adds "_sniffer" to "qualelia_m_eip". The one-letter "m" again becomes a
                    /// standalone capital M.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("qualelia_m_eip_sniffer")]
                    public static Icon QualeliaMEipSniffer()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("qualelia_m_eip_sniffer");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// This block and those after it follow the "qualelia_" entries rather than
                    /// alphabetical order. Position in the file has no effect, because lookup uses
                    /// only the key.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("image_picture")]
                    public static Icon ImagePicture()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("image_picture");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Passes "image_picture_multistate". It is a separate key from
                    /// "image_picture", not a mode of it.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("image_picture_multistate")]
                    public static Icon ImagePictureMultistate()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("image_picture_multistate");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// A one-segment key gives the method Import.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("import")]
                    public static Icon Import()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("import");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Two segments, incoming and event, give IncomingEvent.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("incoming_event")]
                    public static Icon IncomingEvent()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("incoming_event");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// The plain "input" key. The input_* entries below add one or two segments for
                    /// each kind of control.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("input")]
                    public static Icon Input()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Button, checkbox, dropdown, radio and slider each have their own key under
                    /// "input_". No method here takes the control kind as an argument.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("input_button")]
                    public static Icon InputButton()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_button");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("input_checkbox")]
                    public static Icon InputCheckbox()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_checkbox");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("input_dropdown")]
                    public static Icon InputDropdown()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_dropdown");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "input_file_scan" and "input_file_select" below share the input_file prefix
                    /// but are separate keys.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("input_file_scan")]
                    public static Icon InputFileScan()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_file_scan");
                    }
                }
                public static partial class Ico
                {
                    [qualelia.Attributes.IconFileNameIdentifier("input_file_select")]
                    public static Icon InputFileSelect()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_file_select");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// Passes "input_radio". "radio" becomes Radio by the usual first-letter rule.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("input_radio")]
                    public static Icon InputRadio()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_radio");
                    }
                }
                public static partial class Ico
                {
                    /// <summary>
                    /// "input_slider" is the last entry in this part of Ico. A key added later gets
                    /// its own partial Ico block with a matching attribute and literal.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("input_slider")]
                    public static Icon InputSlider()
                    {
                        return qualelia.AssemblyStreamHelper.GetGuiIcon("input_slider");
                    }
                }
            }
        }
    }
}
