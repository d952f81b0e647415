/*
 * Each public static method here returns a System.Drawing.Icon by passing one fixed lowercase,
 * underscore-separated key to AssemblyStreamHelper.GetGuiIcon and handing back its result
 * unchanged, with no state, caching or checks in between. The same key also appears as the
 * argument of the IconFileNameIdentifier attribute on that method, so code that finds icons
 * through the attribute and code that calls the method reach the same key only while the two
 * strings stay equal. Method names are the key in PascalCase with the underscores dropped, so
 * "control_play_backward_top" becomes ControlPlayBackwardTop. The nested classes are partial, so
 * other declarations may add members to the same Icons.Gui.All.Ico nesting, and calls need no
 * particular order.
 */
namespace qualelia
{
    using System.Drawing;
    using System.Collections.Generic;

    public static partial class Icons
    {
        public static partial class Gui
        {
            public static partial class All
            {
                /// <summary>
                /// Exposes members as Icon objects.
                /// </summary>
                public static partial class Ico
                {
                    /// <summary>
                    /// columns
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("columns")]
                    public static Icon Columns()
                    {
                        // Passes the key "columns", the same string as the attribute argument
                        // above. If only one of the two strings is edited, attribute-based lookups
                        // and direct calls will resolve to different keys.
                        return AssemblyStreamHelper.GetGuiIcon("columns");
                    }
                    /// <summary>
                    /// command
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("command")]
                    public static Icon Command()
                    {
                        // Returns GetGuiIcon's result for "command" without checking it, so a null
                        // or an exception from the helper reaches the caller unchanged.
                        return AssemblyStreamHelper.GetGuiIcon("command");
                    }
                    /// <summary>
                    /// command_gray
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("command_gray")]
                    public static Icon CommandGray()
                    {
                        // The key "command_gray" differs from Command's only by its "_gray"
                        // suffix. Capitalizing each segment and dropping the underscore gives the
                        // method name CommandGray.
                        return AssemblyStreamHelper.GetGuiIcon("command_gray");
                    }
                    /// <summary>
                    /// comment_speech_bubble_chat
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("comment_speech_bubble_chat")]
                    public static Icon CommentSpeechBubbleChat()
                    {
                        // The key "comment_speech_bubble_chat" is the shared stem of the three
                        // members that follow, which only append "_flash_filled", "_flash_outline"
                        // or "_new".
                        return AssemblyStreamHelper.GetGuiIcon("comment_speech_bubble_chat");
                    }
                    /// <summary>
                    /// comment_speech_bubble_chat_flash_filled
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("comment_speech_bubble_chat_flash_filled")]
                    public static Icon CommentSpeechBubbleChatFlashFilled()
                    {
                        // Converts "comment_speech_bubble_chat_flash_filled" to
                        // CommentSpeechBubbleChatFlashFilled: each of the six segments is
                        // capitalized and the five underscores are removed.
                        return AssemblyStreamHelper.GetGuiIcon("comment_speech_bubble_chat_flash_filled");
                    }
                    /// <summary>
                    /// comment_speech_bubble_chat_flash_outline
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("comment_speech_bubble_chat_flash_outline")]
                    public static Icon CommentSpeechBubbleChatFlashOutline()
                    {
                        // Differs from the previous member only in the final segment, "outline"
                        // instead of "filled". Swapping these two literals would swap the icons
                        // their callers receive.
                        return AssemblyStreamHelper.GetGuiIcon("comment_speech_bubble_chat_flash_outline");
                    }
                    /// <summary>
                    /// comment_speech_bubble_chat_new
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("comment_speech_bubble_chat_new")]
                    public static Icon CommentSpeechBubbleChatNew()
                    {
                        // Forwards "comment_speech_bubble_chat_new". Renaming the method does not
                        // change the key, because the key comes only from this literal and the
                        // attribute argument.
                        return AssemblyStreamHelper.GetGuiIcon("comment_speech_bubble_chat_new");
                    }
                    /// <summary>
                    /// compare
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("compare")]
                    public static Icon Compare()
                    {
                        // Forwards the single-segment key "compare", so the method name is just
                        // that word capitalized.
                        return AssemblyStreamHelper.GetGuiIcon("compare");
                    }
                    /// <summary>
                    /// condition
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("condition")]
                    public static Icon Condition()
                    {
                        // The key "condition" is the stem shared by the three following members,
                        // which add "_execution_green", "_execution_red" and
                        // "_execution_red_failure".
                        return AssemblyStreamHelper.GetGuiIcon("condition");
                    }
                    /// <summary>
                    /// condition_execution_green
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("condition_execution_green")]
                    public static Icon ConditionExecutionGreen()
                    {
                        // Forwards "condition_execution_green". The green and red variants differ
                        // only in their last segment, so a typo there would return the wrong icon
                        // without any error from this method.
                        return AssemblyStreamHelper.GetGuiIcon("condition_execution_green");
                    }
                    /// <summary>
                    /// condition_execution_red
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("condition_execution_red")]
                    public static Icon ConditionExecutionRed()
                    {
                        // Forwards "condition_execution_red". The next member appends "_failure"
                        // to this same key, so the two strings must stay distinct for the two
                        // methods to return different icons.
                        return AssemblyStreamHelper.GetGuiIcon("condition_execution_red");
                    }
                    /// <summary>
                    /// condition_execution_red_failure
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("condition_execution_red_failure")]
                    public static Icon ConditionExecutionRedFailure()
                    {
                        // Converts the four-segment key "condition_execution_red_failure" to
                        // ConditionExecutionRedFailure by capitalizing each segment.
                        return AssemblyStreamHelper.GetGuiIcon("condition_execution_red_failure");
                    }
                    /// <summary>
                    /// connector_center
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_center")]
                    public static Icon ConnectorCenter()
                    {
                        // The key "connector_center" is the base of the next two members, which
                        // add "_delete" and "_edit".
                        return AssemblyStreamHelper.GetGuiIcon("connector_center");
                    }
                    /// <summary>
                    /// connector_center_delete
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_center_delete")]
                    public static Icon ConnectorCenterDelete()
                    {
                        // Forwards "connector_center_delete" unchanged. The attribute above
                        // carries the same text, so both must be renamed together.
                        return AssemblyStreamHelper.GetGuiIcon("connector_center_delete");
                    }
                    /// <summary>
                    /// connector_center_edit
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_center_edit")]
                    public static Icon ConnectorCenterEdit()
                    {
                        // Forwards "connector_center_edit". Like every member here, it returns
                        // whatever the helper yields, without wrapping or copying it in this
                        // method.
                        return AssemblyStreamHelper.GetGuiIcon("connector_center_edit");
                    }
                    /// <summary>
                    /// connector_left
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_left")]
                    public static Icon ConnectorLeft()
                    {
                        // The keys "connector_left" and "connector_right" (next) differ only in
                        // their side segment, and their method names follow the same difference.
                        return AssemblyStreamHelper.GetGuiIcon("connector_left");
                    }
                    /// <summary>
                    /// connector_right
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_right")]
                    public static Icon ConnectorRight()
                    {
                        // Forwards "connector_right". Direction words in these keys are ordinary
                        // segments, capitalized into the method name like any other.
                        return AssemblyStreamHelper.GetGuiIcon("connector_right");
                    }
                    /// <summary>
                    /// contour
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("contour")]
                    public static Icon Contour()
                    {
                        // Passes the single-word key "contour" to the helper.
                        return AssemblyStreamHelper.GetGuiIcon("contour");
                    }
                    /// <summary>
                    /// control_play_backward
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_backward")]
                    public static Icon ControlPlayBackward()
                    {
                        // The key "control_play_backward" is the stem of the "_bottom" and "_top"
                        // variants that follow. All three share the prefix up to "backward".
                        return AssemblyStreamHelper.GetGuiIcon("control_play_backward");
                    }
                    /// <summary>
                    /// control_play_backward_bottom
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_backward_bottom")]
                    public static Icon ControlPlayBackwardBottom()
                    {
                        // Forwards "control_play_backward_bottom". Its method name comes from
                        // capitalizing all four segments, giving ControlPlayBackwardBottom.
                        return AssemblyStreamHelper.GetGuiIcon("control_play_backward_bottom");
                    }
                    /// <summary>
                    /// control_play_backward_top
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_backward_top")]
                    public static Icon ControlPlayBackwardTop()
                    {
                        // Forwards "control_play_backward_top", the counterpart of the "_bottom"
                        // key just above.
                        return AssemblyStreamHelper.GetGuiIcon("control_play_backward_top");
                    }
                    /// <summary>
                    /// control_play_forward
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_forward")]
                    public static Icon ControlPlayForward()
                    {
                        // Forwards "control_play_forward". Unlike the backward keys, no "_bottom"
                        // or "_top" variant of this key appears alongside it.
                        return AssemblyStreamHelper.GetGuiIcon("control_play_forward");
                    }
                    /// <summary>
                    /// control_skip_backward
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_backward")]
                    public static Icon ControlSkipBackward()
                    {
                        // The key "control_skip_backward" and its "_regular" variant (next) differ
                        // only by the suffix.
                        return AssemblyStreamHelper.GetGuiIcon("control_skip_backward");
                    }
                    /// <summary>
                    /// control_skip_backward_regular
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_backward_regular")]
                    public static Icon ControlSkipBackwardRegular()
                    {
                        // Forwards "control_skip_backward_regular"; the segment "regular" becomes
                        // "Regular" in the method name.
                        return AssemblyStreamHelper.GetGuiIcon("control_skip_backward_regular");
                    }
                    /// <summary>
                    /// control_skip_forward
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward")]
                    public static Icon ControlSkipForward()
                    {
                        // The key "control_skip_forward" heads three variants, "_bottom",
                        // "_regular" and "_top", which are declared in that order below.
                        return AssemblyStreamHelper.GetGuiIcon("control_skip_forward");
                    }
                    /// <summary>
                    /// control_skip_forward_bottom
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward_bottom")]
                    public static Icon ControlSkipForwardBottom()
                    {
                        // Forwards "control_skip_forward_bottom". This literal and the attribute's
                        // must match exactly for attribute-driven and direct access to agree.
                        return AssemblyStreamHelper.GetGuiIcon("control_skip_forward_bottom");
                    }
                    /// <summary>
                    /// control_skip_forward_regular
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward_regular")]
                    public static Icon ControlSkipForwardRegular()
                    {
                        // Forwards "control_skip_forward_regular", the forward counterpart of
                        // ControlSkipBackwardRegular.
                        return AssemblyStreamHelper.GetGuiIcon("control_skip_forward_regular");
                    }
                    /// <summary>
                    /// control_skip_forward_top
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward_top")]
                    public static Icon ControlSkipForwardTop()
                    {
                        // Forwards "control_skip_forward_top". It completes the bottom, regular
                        // and top set under "control_skip_forward".
                        return AssemblyStreamHelper.GetGuiIcon("control_skip_forward_top");
                    }
                    /// <summary>
                    /// control_to_begin
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_to_begin")]
                    public static Icon ControlToBegin()
                    {
                        // Forwards "control_to_begin". The short word "to" is capitalized like any
                        // other segment, giving ControlToBegin.
                        return AssemblyStreamHelper.GetGuiIcon("control_to_begin");
                    }
                    /// <summary>
                    /// control_to_end
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("control_to_end")]
                    public static Icon ControlToEnd()
                    {
                        // Forwards "control_to_end", paired with the "control_to_begin" key above.
                        return AssemblyStreamHelper.GetGuiIcon("control_to_end");
                    }
                    /// <summary>
                    /// copy
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("copy")]
                    public static Icon Copy()
                    {
                        // Passes "copy". As a single segment, the key maps directly to the method
                        // name Copy.
                        return AssemblyStreamHelper.GetGuiIcon("copy");
                    }
                    /// <summary>
                    /// cross_grey
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("cross_grey")]
                    public static Icon CrossGrey()
                    {
                        // The keys "cross_grey" and "cross_red" (next) differ only in their colour
                        // segment. Note that this key spells "grey", unlike "command_gray"
                        // earlier, so callers must use the exact spelling shown.
                        return AssemblyStreamHelper.GetGuiIcon("cross_grey");
                    }
                    /// <summary>
                    /// cross_red
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("cross_red")]
                    public static Icon CrossRed()
                    {
                        // Forwards "cross_red". A caller holding the string can rely on the
                        // attribute argument matching this literal.
                        return AssemblyStreamHelper.GetGuiIcon("cross_red");
                    }
                    /// <summary>
                    /// cursor_letters
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("cursor_letters")]
                    public static Icon CursorLetters()
                    {
                        // Forwards "cursor_letters"; its sibling key "cursor_numbers" follows.
                        return AssemblyStreamHelper.GetGuiIcon("cursor_letters");
                    }
                    /// <summary>
                    /// cursor_numbers
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("cursor_numbers")]
                    public static Icon CursorNumbers()
                    {
                        // Forwards "cursor_numbers". The result passes straight through from
                        // GetGuiIcon.
                        return AssemblyStreamHelper.GetGuiIcon("cursor_numbers");
                    }
                    /// <summary>
                    /// cut
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("cut")]
                    public static Icon Cut()
                    {
                        // Passes the single-word key "cut".
                        return AssemblyStreamHelper.GetGuiIcon("cut");
                    }
                    /// <summary>
                    /// cycle_view
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("cycle_view")]
                    public static Icon CycleView()
                    {
                        // Forwards "cycle_view", which becomes CycleView by capitalizing both
                        // segments.
                        return AssemblyStreamHelper.GetGuiIcon("cycle_view");
                    }
                    /// <summary>
                    /// database
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database")]
                    public static Icon Database()
                    {
                        // The key "database" is the stem of every "database_*" member below. Only
                        // the suffix after the first underscore tells them apart.
                        return AssemblyStreamHelper.GetGuiIcon("database");
                    }
                    /// <summary>
                    /// database_add
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_add")]
                    public static Icon DatabaseAdd()
                    {
                        // Forwards "database_add". The attribute argument repeats it, so a rename
                        // touches both strings.
                        return AssemblyStreamHelper.GetGuiIcon("database_add");
                    }
                    /// <summary>
                    /// database_analog_digital
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_analog_digital")]
                    public static Icon DatabaseAnalogDigital()
                    {
                        // Converts "database_analog_digital" to DatabaseAnalogDigital by
                        // capitalizing three segments.
                        return AssemblyStreamHelper.GetGuiIcon("database_analog_digital");
                    }
                    /// <summary>
                    /// database_attachment
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_attachment")]
                    public static Icon DatabaseAttachment()
                    {
                        // Forwards "database_attachment" without inspecting the returned icon.
                        return AssemblyStreamHelper.GetGuiIcon("database_attachment");
                    }
                    /// <summary>
                    /// database_clock
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_clock")]
                    public static Icon DatabaseClock()
                    {
                        // Forwards "database_clock". Keys ending in "_clock" also appear among the
                        // "datastore_*" members, where they have different prefixes.
                        return AssemblyStreamHelper.GetGuiIcon("database_clock");
                    }
                    /// <summary>
                    /// database_delete
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_delete")]
                    public static Icon DatabaseDelete()
                    {
                        // Forwards "database_delete"; a helper failure on this key surfaces
                        // directly to the caller.
                        return AssemblyStreamHelper.GetGuiIcon("database_delete");
                    }
                    /// <summary>
                    /// database_flash_green
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_flash_green")]
                    public static Icon DatabaseFlashGreen()
                    {
                        // The keys "database_flash_green" and "database_flash_outline" (next)
                        // share the "database_flash" prefix and differ only in the last segment.
                        return AssemblyStreamHelper.GetGuiIcon("database_flash_green");
                    }
                    /// <summary>
                    /// database_flash_outline
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_flash_outline")]
                    public static Icon DatabaseFlashOutline()
                    {
                        // Forwards "database_flash_outline", which becomes DatabaseFlashOutline.
                        return AssemblyStreamHelper.GetGuiIcon("database_flash_outline");
                    }
                    /// <summary>
                    /// database_ibm
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_ibm")]
                    public static Icon DatabaseIbm()
                    {
                        // Forwards "database_ibm". The segment "ibm" becomes "Ibm", because only
                        // the first letter of each segment is raised, giving DatabaseIbm.
                        return AssemblyStreamHelper.GetGuiIcon("database_ibm");
                    }
                    /// <summary>
                    /// database_import
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_import")]
                    public static Icon DatabaseImport()
                    {
                        // Forwards "database_import"; the attribute and the literal must stay
                        // equal.
                        return AssemblyStreamHelper.GetGuiIcon("database_import");
                    }
                    /// <summary>
                    /// database_microsoft_sql_server
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_microsoft_sql_server")]
                    public static Icon DatabaseMicrosoftSqlServer()
                    {
                        // Converts the four-segment key "database_microsoft_sql_server" to
                        // DatabaseMicrosoftSqlServer; "sql" becomes "Sql", not an all-caps form.
                        return AssemblyStreamHelper.GetGuiIcon("database_microsoft_sql_server");
                    }
                    /// <summary>
                    /// database_ms_access
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_ms_access")]
                    public static Icon DatabaseMsAccess()
                    {
                        // Forwards "database_ms_access". The segment "ms" becomes "Ms", giving
                        // DatabaseMsAccess.
                        return AssemblyStreamHelper.GetGuiIcon("database_ms_access");
                    }
                    /// <summary>
                    /// database_mysql
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_mysql")]
                    public static Icon DatabaseMysql()
                    {
                        // Forwards "database_mysql". It is one segment after the prefix, so the
                        // name is DatabaseMysql with a lowercase "sql".
                        return AssemblyStreamHelper.GetGuiIcon("database_mysql");
                    }
                    /// <summary>
                    /// database_new
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_new")]
                    public static Icon DatabaseNew()
                    {
                        // Forwards "database_new" to the helper and returns the result unchanged.
                        return AssemblyStreamHelper.GetGuiIcon("database_new");
                    }
                    /// <summary>
                    /// database_oracle
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_oracle")]
                    public static Icon DatabaseOracle()
                    {
                        // Forwards "database_oracle", capitalized into DatabaseOracle.
                        return AssemblyStreamHelper.GetGuiIcon("database_oracle");
                    }
                    /// <summary>
                    /// database_postgresql
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_postgresql")]
                    public static Icon DatabasePostgresql()
                    {
                        // Forwards "database_postgresql"; like "mysql", it is a single segment,
                        // giving DatabasePostgresql.
                        return AssemblyStreamHelper.GetGuiIcon("database_postgresql");
                    }
                    /// <summary>
                    /// database_refresh
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_refresh")]
                    public static Icon DatabaseRefresh()
                    {
                        // Forwards "database_refresh". Renaming this method would not affect
                        // callers that locate the icon through the attribute's key.
                        return AssemblyStreamHelper.GetGuiIcon("database_refresh");
                    }
                    /// <summary>
                    /// database_ruler
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_ruler")]
                    public static Icon DatabaseRuler()
                    {
                        // Forwards "database_ruler". A "_ruler" suffix also appears on several
                        // "datastore_*" keys below.
                        return AssemblyStreamHelper.GetGuiIcon("database_ruler");
                    }
                    /// <summary>
                    /// database_sap
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_sap")]
                    public static Icon DatabaseSap()
                    {
                        // Forwards "database_sap", which becomes DatabaseSap by first-letter
                        // capitalization only.
                        return AssemblyStreamHelper.GetGuiIcon("database_sap");
                    }
                    /// <summary>
                    /// database_sqlite
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("database_sqlite")]
                    public static Icon DatabaseSqlite()
                    {
                        // Forwards "database_sqlite", the last of the "database_*" keys, as
                        // DatabaseSqlite.
                        return AssemblyStreamHelper.GetGuiIcon("database_sqlite");
                    }
                    /// <summary>
                    /// datastore_filled_gray_flash_outline_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_filled_gray_flash_outline_arrow")]
                    public static Icon DatastoreFilledGrayFlashOutlineArrow()
                    {
                        // Forwards "datastore_filled_gray_flash_outline_arrow". Six segments
                        // become DatastoreFilledGrayFlashOutlineArrow, and this literal must match
                        // the attribute argument character for character.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_filled_gray_flash_outline_arrow");
                    }
                    /// <summary>
                    /// datastore_filled_gray_questionmark
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_filled_gray_questionmark")]
                    public static Icon DatastoreFilledGrayQuestionmark()
                    {
                        // Forwards "datastore_filled_gray_questionmark". "questionmark" is a
                        // single segment, so it becomes "Questionmark" and not "QuestionMark".
                        return AssemblyStreamHelper.GetGuiIcon("datastore_filled_gray_questionmark");
                    }
                    /// <summary>
                    /// datastore_outline_gray_clock
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_gray_clock")]
                    public static Icon DatastoreOutlineGrayClock()
                    {
                        // The key "datastore_outline_gray_clock" begins the
                        // "datastore_outline_gray" group. Those keys differ from the "filled" ones
                        // above in their second segment.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_gray_clock");
                    }
                    /// <summary>
                    /// datastore_outline_gray_flash_filled_green
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_gray_flash_filled_green")]
                    public static Icon DatastoreOutlineGrayFlashFilledGreen()
                    {
                        // Forwards "datastore_outline_gray_flash_filled_green". The next member
                        // adds only "_arrow", so the two literals must stay distinct.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_gray_flash_filled_green");
                    }
                    /// <summary>
                    /// datastore_outline_gray_flash_filled_green_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_gray_flash_filled_green_arrow")]
                    public static Icon DatastoreOutlineGrayFlashFilledGreenArrow()
                    {
                        // Converts the seven-segment key
                        // "datastore_outline_gray_flash_filled_green_arrow" to
                        // DatastoreOutlineGrayFlashFilledGreenArrow.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_gray_flash_filled_green_arrow");
                    }
                    /// <summary>
                    /// datastore_outline_gray_flash_outline
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_gray_flash_outline")]
                    public static Icon DatastoreOutlineGrayFlashOutline()
                    {
                        // Forwards "datastore_outline_gray_flash_outline". "outline" appears twice
                        // in this key, in the second and last segments, and both are capitalized.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_gray_flash_outline");
                    }
                    /// <summary>
                    /// datastore_outline_gray_new
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_gray_new")]
                    public static Icon DatastoreOutlineGrayNew()
                    {
                        // Forwards "datastore_outline_gray_new". Like the other members, it holds
                        // no state, so every call asks the helper again.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_gray_new");
                    }
                    /// <summary>
                    /// datastore_outline_gray_ruler
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_gray_ruler")]
                    public static Icon DatastoreOutlineGrayRuler()
                    {
                        // Forwards "datastore_outline_gray_ruler", the last key in the
                        // "datastore_outline_gray" group.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_gray_ruler");
                    }
                    /// <summary>
                    /// datastore_outline_green_add
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_add")]
                    public static Icon DatastoreOutlineGreenAdd()
                    {
                        // The key "datastore_outline_green_add" begins the
                        // "datastore_outline_green" group, whose suffixes mirror several in the
                        // orange group further down.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_add");
                    }
                    /// <summary>
                    /// datastore_outline_green_change
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_change")]
                    public static Icon DatastoreOutlineGreenChange()
                    {
                        // Forwards "datastore_outline_green_change". The next member appends
                        // "_pdo" to this exact key.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_change");
                    }
                    /// <summary>
                    /// datastore_outline_green_change_pdo
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_change_pdo")]
                    public static Icon DatastoreOutlineGreenChangePdo()
                    {
                        // Forwards "datastore_outline_green_change_pdo". The segment "pdo" becomes
                        // "Pdo", giving DatastoreOutlineGreenChangePdo.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_change_pdo");
                    }
                    /// <summary>
                    /// datastore_outline_green_clock
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_clock")]
                    public static Icon DatastoreOutlineGreenClock()
                    {
                        // Forwards "datastore_outline_green_clock"; its "_pdo" variant follows.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_clock");
                    }
                    /// <summary>
                    /// datastore_outline_green_clock_pdo
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_clock_pdo")]
                    public static Icon DatastoreOutlineGreenClockPdo()
                    {
                        // Forwards "datastore_outline_green_clock_pdo" and returns the helper's
                        // result as is.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_clock_pdo");
                    }
                    /// <summary>
                    /// datastore_outline_green_delete
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_delete")]
                    public static Icon DatastoreOutlineGreenDelete()
                    {
                        // Forwards "datastore_outline_green_delete". A "_pdo" variant of it
                        // follows, the same as for "change" and "clock".
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_delete");
                    }
                    /// <summary>
                    /// datastore_outline_green_delete_pdo
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_delete_pdo")]
                    public static Icon DatastoreOutlineGreenDeletePdo()
                    {
                        // Forwards "datastore_outline_green_delete_pdo". The literal and attribute
                        // text must stay identical.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_delete_pdo");
                    }
                    /// <summary>
                    /// datastore_outline_green_new
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_new")]
                    public static Icon DatastoreOutlineGreenNew()
                    {
                        // Forwards "datastore_outline_green_new", which becomes
                        // DatastoreOutlineGreenNew.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_new");
                    }
                    /// <summary>
                    /// datastore_outline_green_qdr
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_qdr")]
                    public static Icon DatastoreOutlineGreenQdr()
                    {
                        // Forwards "datastore_outline_green_qdr". The segment "qdr" becomes "Qdr",
                        // and only the "_arrow" suffix separates this key from the next one.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_qdr");
                    }
                    /// <summary>
                    /// datastore_outline_green_qdr_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_green_qdr_arrow")]
                    public static Icon DatastoreOutlineGreenQdrArrow()
                    {
                        // Forwards "datastore_outline_green_qdr_arrow", the last of the
                        // "datastore_outline_green" keys.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_qdr_arrow");
                    }
                    /// <summary>
                    /// datastore_outline_orange
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange")]
                    public static Icon DatastoreOutlineOrange()
                    {
                        // The key "datastore_outline_orange" is the bare stem of the orange group.
                        // It has no suffix, unlike the green group, where every key has one.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange");
                    }
                    /// <summary>
                    /// datastore_outline_orange_add
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_add")]
                    public static Icon DatastoreOutlineOrangeAdd()
                    {
                        // Forwards "datastore_outline_orange_add", the orange counterpart of the
                        // green "_add" key. Only the colour segment differs.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_add");
                    }
                    /// <summary>
                    /// datastore_outline_orange_change
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_change")]
                    public static Icon DatastoreOutlineOrangeChange()
                    {
                        // Forwards "datastore_outline_orange_change"; the "_pdo" variant of this
                        // key follows.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_change");
                    }
                    /// <summary>
                    /// datastore_outline_orange_change_pdo
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_change_pdo")]
                    public static Icon DatastoreOutlineOrangeChangePdo()
                    {
                        // Forwards "datastore_outline_orange_change_pdo", which becomes
                        // DatastoreOutlineOrangeChangePdo.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_change_pdo");
                    }
                    /// <summary>
                    /// datastore_outline_orange_clock
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_clock")]
                    public static Icon DatastoreOutlineOrangeClock()
                    {
                        // Forwards "datastore_outline_orange_clock". Here the next variant adds
                        // "_arrow", where the green group added "_pdo" after "clock".
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_clock");
                    }
                    /// <summary>
                    /// datastore_outline_orange_clock_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_clock_arrow")]
                    public static Icon DatastoreOutlineOrangeClockArrow()
                    {
                        // Forwards "datastore_outline_orange_clock_arrow" to the helper without
                        // any check.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_clock_arrow");
                    }
                    /// <summary>
                    /// datastore_outline_orange_delete
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_delete")]
                    public static Icon DatastoreOutlineOrangeDelete()
                    {
                        // Forwards "datastore_outline_orange_delete"; its "_pdo" variant follows.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_delete");
                    }
                    /// <summary>
                    /// datastore_outline_orange_delete_pdo
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_delete_pdo")]
                    public static Icon DatastoreOutlineOrangeDeletePdo()
                    {
                        // Forwards "datastore_outline_orange_delete_pdo". Both this literal and
                        // the attribute's must change together if the resource name changes.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_delete_pdo");
                    }
                    /// <summary>
                    /// datastore_outline_orange_diagnostic
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_diagnostic")]
                    public static Icon DatastoreOutlineOrangeDiagnostic()
                    {
                        // Forwards "datastore_outline_orange_diagnostic". No green counterpart
                        // with this suffix is declared here.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_diagnostic");
                    }
                    /// <summary>
                    /// datastore_outline_orange_flash_filled_green
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_flash_filled_green")]
                    public static Icon DatastoreOutlineOrangeFlashFilledGreen()
                    {
                        // Forwards "datastore_outline_orange_flash_filled_green". It names both
                        // orange and green, so the colour segments cannot be used alone to pick a
                        // group.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_flash_filled_green");
                    }
                    /// <summary>
                    /// datastore_outline_orange_flash_filled_green_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_flash_filled_green_arrow")]
                    public static Icon DatastoreOutlineOrangeFlashFilledGreenArrow()
                    {
                        // Forwards "datastore_outline_orange_flash_filled_green_arrow", the
                        // previous key plus "_arrow".
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_flash_filled_green_arrow");
                    }
                    /// <summary>
                    /// datastore_outline_orange_flash_outline
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_flash_outline")]
                    public static Icon DatastoreOutlineOrangeFlashOutline()
                    {
                        // Forwards "datastore_outline_orange_flash_outline"; adding "_arrow" gives
                        // the next key.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_flash_outline");
                    }
                    /// <summary>
                    /// datastore_outline_orange_flash_outline_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_flash_outline_arrow")]
                    public static Icon DatastoreOutlineOrangeFlashOutlineArrow()
                    {
                        // Forwards "datastore_outline_orange_flash_outline_arrow", which becomes
                        // DatastoreOutlineOrangeFlashOutlineArrow.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_flash_outline_arrow");
                    }
                    /// <summary>
                    /// datastore_outline_orange_gear
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_gear")]
                    public static Icon DatastoreOutlineOrangeGear()
                    {
                        // Forwards "datastore_outline_orange_gear" and returns the helper's icon
                        // unchanged.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_gear");
                    }
                    /// <summary>
                    /// datastore_outline_orange_ruler
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_ruler")]
                    public static Icon DatastoreOutlineOrangeRuler()
                    {
                        // Forwards "datastore_outline_orange_ruler"; its "_arrow" variant follows.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_ruler");
                    }
                    /// <summary>
                    /// datastore_outline_orange_ruler_arrow
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("datastore_outline_orange_ruler_arrow")]
                    public static Icon DatastoreOutlineOrangeRulerArrow()
                    {
                        // Forwards "datastore_outline_orange_ruler_arrow", the last of the
                        // "datastore_*" keys.
                        return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_ruler_arrow");
                    }
                    /// <summary>
                    /// decoder_16
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("decoder_16")]
                    public static Icon Decoder16()
                    {
                        // Forwards "decoder_16". A digit segment is kept as is, so the name is
                        // Decoder16.
                        return AssemblyStreamHelper.GetGuiIcon("decoder_16");
                    }
                    /// <summary>
                    /// decoder_32
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("decoder_32")]
                    public static Icon Decoder32()
                    {
                        // Forwards "decoder_32". It differs from "decoder_16" only in the digits,
                        // which carry into the method name Decoder32.
                        return AssemblyStreamHelper.GetGuiIcon("decoder_32");
                    }
                    /// <summary>
                    /// decoder_multi
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("decoder_multi")]
                    public static Icon DecoderMulti()
                    {
                        // Forwards "decoder_multi", the third "decoder" key alongside the two
                        // numbered ones.
                        return AssemblyStreamHelper.GetGuiIcon("decoder_multi");
                    }
                    /// <summary>
                    /// delete_questionmark
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("delete_questionmark")]
                    public static Icon DeleteQuestionmark()
                    {
                        // Forwards "delete_questionmark", which becomes DeleteQuestionmark because
                        // "questionmark" is one segment.
                        return AssemblyStreamHelper.GetGuiIcon("delete_questionmark");
                    }
                    /// <summary>
                    /// designer
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("designer")]
                    public static Icon Designer()
                    {
                        // Passes the single-word key "designer".
                        return AssemblyStreamHelper.GetGuiIcon("designer");
                    }
                    /// <summary>
                    /// dictionary
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("dictionary")]
                    public static Icon Dictionary()
                    {
                        // Passes "dictionary". The method is named Dictionary, but it returns an
                        // Icon and has no relation to collection types.
                        return AssemblyStreamHelper.GetGuiIcon("dictionary");
                    }
                    /// <summary>
                    /// digital_display_show_hide
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("digital_display_show_hide")]
                    public static Icon DigitalDisplayShowHide()
                    {
                        // Converts "digital_display_show_hide" to DigitalDisplayShowHide by
                        // capitalizing all four segments.
                        return AssemblyStreamHelper.GetGuiIcon("digital_display_show_hide");
                    }
                    /// <summary>
                    /// dock_window
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("dock_window")]
                    public static Icon DockWindow()
                    {
                        // Forwards "dock_window"; the "_remove" variant follows.
                        return AssemblyStreamHelper.GetGuiIcon("dock_window");
                    }
                    /// <summary>
                    /// dock_window_remove
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("dock_window_remove")]
                    public static Icon DockWindowRemove()
                    {
                        // Forwards "dock_window_remove" and returns the helper's result directly.
                        return AssemblyStreamHelper.GetGuiIcon("dock_window_remove");
                    }
                    /// <summary>
                    /// document_new
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("document_new")]
                    public static Icon DocumentNew()
                    {
                        // Forwards "document_new", which becomes DocumentNew.
                        return AssemblyStreamHelper.GetGuiIcon("document_new");
                    }
                    /// <summary>
                    /// dot_lines
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("dot_lines")]
                    public static Icon DotLines()
                    {
                        // Forwards "dot_lines". The literal matches the attribute argument, so
                        // both paths reach the same key.
                        return AssemblyStreamHelper.GetGuiIcon("dot_lines");
                    }
                    /// <summary>
                    /// download
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("download")]
                    public static Icon Download()
                    {
                        // Passes the single-word key "download".
                        return AssemblyStreamHelper.GetGuiIcon("download");
                    }
                    /// <summary>
                    /// duplicate
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("duplicate")]
                    public static Icon Duplicate()
                    {
                        // Passes "duplicate". The icon is returned as the helper gives it, with no
                        // copy made in this method.
                        return AssemblyStreamHelper.GetGuiIcon("duplicate");
                    }
                    /// <summary>
                    /// edit
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("edit")]
                    public static Icon Edit()
                    {
                        // Passes the single-word key "edit".
                        return AssemblyStreamHelper.GetGuiIcon("edit");
                    }
                    /// <summary>
                    /// encoder_16
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("encoder_16")]
                    public static Icon Encoder16()
                    {
                        // Forwards "encoder_16", mirroring "decoder_16". The digits pass into the
                        // name Encoder16 unchanged.
                        return AssemblyStreamHelper.GetGuiIcon("encoder_16");
                    }
                    /// <summary>
                    /// encoder_32
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("encoder_32")]
                    public static Icon Encoder32()
                    {
                        // Forwards "encoder_32". Unlike the decoder keys, no "encoder_multi"
                        // member appears here.
                        return AssemblyStreamHelper.GetGuiIcon("encoder_32");
                    }
                    /// <summary>
                    /// equal
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("equal")]
                    public static Icon Equal()
                    {
                        // Passes "equal". The method Equal is static and takes no arguments, so it
                        // does not compare anything.
                        return AssemblyStreamHelper.GetGuiIcon("equal");
                    }
                    /// <summary>
                    /// expand
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("expand")]
                    public static Icon Expand()
                    {
                        // Forwards "expand"; the next key adds "_all".
                        return AssemblyStreamHelper.GetGuiIcon("expand");
                    }
                    /// <summary>
                    /// expand_all
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("expand_all")]
                    public static Icon ExpandAll()
                    {
                        // Forwards "expand_all", which becomes ExpandAll.
                        return AssemblyStreamHelper.GetGuiIcon("expand_all");
                    }
                    /// <summary>
                    /// export
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("export")]
                    public static Icon Export()
                    {
                        // Passes the single-word key "export".
                        return AssemblyStreamHelper.GetGuiIcon("export");
                    }
                    /// <summary>
                    /// expression_complex
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("expression_complex")]
                    public static Icon ExpressionComplex()
                    {
                        // Forwards "expression_complex" as ExpressionComplex.
                        return AssemblyStreamHelper.GetGuiIcon("expression_complex");
                    }
                    /// <summary>
                    /// extract
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("extract")]
                    public static Icon Extract()
                    {
                        // Passes the single-word key "extract".
                        return AssemblyStreamHelper.GetGuiIcon("extract");
                    }
                    /// <summary>
                    /// eye_invisible
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("eye_invisible")]
                    public static Icon EyeInvisible()
                    {
                        // The four "eye_*" keys from here on combine "invisible" or "visible" with
                        // an optional "_inactive" suffix. This one is the plain invisible form.
                        return AssemblyStreamHelper.GetGuiIcon("eye_invisible");
                    }
                    /// <summary>
                    /// eye_invisible_inactive
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("eye_invisible_inactive")]
                    public static Icon EyeInvisibleInactive()
                    {
                        // Forwards "eye_invisible_inactive", the previous key plus "_inactive".
                        return AssemblyStreamHelper.GetGuiIcon("eye_invisible_inactive");
                    }
                    /// <summary>
                    /// eye_visible
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("eye_visible")]
                    public static Icon EyeVisible()
                    {
                        // Forwards "eye_visible". It differs from "eye_invisible" only by the "in"
                        // prefix inside the second segment.
                        return AssemblyStreamHelper.GetGuiIcon("eye_visible");
                    }
                    /// <summary>
                    /// eye_visible_inactive
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("eye_visible_inactive")]
                    public static Icon EyeVisibleInactive()
                    {
                        // Forwards "eye_visible_inactive", completing the visible and invisible,
                        // active and inactive pairs.
                        return AssemblyStreamHelper.GetGuiIcon("eye_visible_inactive");
                    }
                    /// <summary>
                    /// fast_fourier_length_nok
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fast_fourier_length_nok")]
                    public static Icon FastFourierLengthNok()
                    {
                        // The four "fast_fourier_*" keys combine "length" or "time" with "ok" or
                        // "nok". This key, "fast_fourier_length_nok", becomes
                        // FastFourierLengthNok.
                        return AssemblyStreamHelper.GetGuiIcon("fast_fourier_length_nok");
                    }
                    /// <summary>
                    /// fast_fourier_length_ok
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fast_fourier_length_ok")]
                    public static Icon FastFourierLengthOk()
                    {
                        // Forwards "fast_fourier_length_ok". Only "ok" versus "nok" separates it
                        // from the previous key.
                        return AssemblyStreamHelper.GetGuiIcon("fast_fourier_length_ok");
                    }
                    /// <summary>
                    /// fast_fourier_time_nok
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fast_fourier_time_nok")]
                    public static Icon FastFourierTimeNok()
                    {
                        // Forwards "fast_fourier_time_nok". Here the third segment switches from
                        // "length" to "time".
                        return AssemblyStreamHelper.GetGuiIcon("fast_fourier_time_nok");
                    }
                    /// <summary>
                    /// fast_fourier_time_ok
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fast_fourier_time_ok")]
                    public static Icon FastFourierTimeOk()
                    {
                        // Forwards "fast_fourier_time_ok", the last of the length and time, ok and
                        // nok combinations.
                        return AssemblyStreamHelper.GetGuiIcon("fast_fourier_time_ok");
                    }
                    /// <summary>
                    /// fbgs_interface
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fbgs_interface")]
                    public static Icon FbgsInterface()
                    {
                        // Forwards "fbgs_interface". "fbgs" becomes "Fbgs", because only its first
                        // letter is raised.
                        return AssemblyStreamHelper.GetGuiIcon("fbgs_interface");
                    }
                    /// <summary>
                    /// fft_view
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("fft_view")]
                    public static Icon FftView()
                    {
                        // Forwards "fft_view" as FftView, using the same first-letter-only
                        // capitalization.
                        return AssemblyStreamHelper.GetGuiIcon("fft_view");
                    }
                    /// <summary>
                    /// files_next
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("files_next")]
                    public static Icon FilesNext()
                    {
                        // The "files_*" keys use the plural "files" and form a separate prefix
                        // from the "file_*" keys below. This one is "files_next".
                        return AssemblyStreamHelper.GetGuiIcon("files_next");
                    }
                    /// <summary>
                    /// files_previous
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("files_previous")]
                    public static Icon FilesPrevious()
                    {
                        // Forwards "files_previous", the counterpart of "files_next".
                        return AssemblyStreamHelper.GetGuiIcon("files_previous");
                    }
                    /// <summary>
                    /// files_reload
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("files_reload")]
                    public static Icon FilesReload()
                    {
                        // Forwards "files_reload"; the next key appends "_auto".
                        return AssemblyStreamHelper.GetGuiIcon("files_reload");
                    }
                    /// <summary>
                    /// files_reload_auto
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("files_reload_auto")]
                    public static Icon FilesReloadAuto()
                    {
                        // Forwards "files_reload_auto", which becomes FilesReloadAuto.
                        return AssemblyStreamHelper.GetGuiIcon("files_reload_auto");
                    }
                    /// <summary>
                    /// file_csv
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_csv")]
                    public static Icon FileCsv()
                    {
                        // Forwards "file_csv". Its prefix is the singular "file", so the name is
                        // FileCsv and not FilesCsv.
                        return AssemblyStreamHelper.GetGuiIcon("file_csv");
                    }
                    /// <summary>
                    /// file_dat
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat")]
                    public static Icon FileDat()
                    {
                        // The key "file_dat" is the stem of the "file_dat_*" keys that follow.
                        return AssemblyStreamHelper.GetGuiIcon("file_dat");
                    }
                    /// <summary>
                    /// file_dat_add
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_add")]
                    public static Icon FileDatAdd()
                    {
                        // Forwards "file_dat_add"; the literal and the attribute must stay the
                        // same string.
                        return AssemblyStreamHelper.GetGuiIcon("file_dat_add");
                    }
                    /// <summary>
                    /// file_dat_delete
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_delete")]
                    public static Icon FileDatDelete()
                    {
                        // Forwards "file_dat_delete" and returns the helper's result without
                        // checks.
                        return AssemblyStreamHelper.GetGuiIcon("file_dat_delete");
                    }
                    /// <summary>
                    /// file_dat_folder
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_folder")]
                    public static Icon FileDatFolder()
                    {
                        // Forwards "file_dat_folder"; the next key appends "_failed".
                        return AssemblyStreamHelper.GetGuiIcon("file_dat_folder");
                    }
                    /// <summary>
                    /// file_dat_folder_failed
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("file_dat_folder_failed")]
                    public static Icon FileDatFolderFailed()
                    {
                        // Forwards "file_dat_folder_failed" as FileDatFolderFailed. Like every
                        // member above, it depends only on this literal, so changing the resource
                        // key means editing both this string and the attribute argument.
                        return AssemblyStreamHelper.GetGuiIcon("file_dat_folder_failed");
                    }
                    
                }
                
            }
            
        }
        
    }
}
