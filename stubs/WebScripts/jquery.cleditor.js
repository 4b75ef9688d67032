// Stand-in for the CLEditor jQuery plug-in (a WYSIWYG editor over a textarea), which no registry serves: the
// members the pages call. $(textarea).cleditor(options) puts an editable frame (and a toolbar of the options'
// `controls` that the browser's editing commands do) in place of the textarea and gives the editors back.
(function ($) {
    var commands = {
        bold: 'bold', italic: 'italic', underline: 'underline', strikethrough: 'strikethrough', subscript: 'subscript',
        superscript: 'superscript', removeformat: 'removeformat', bullets: 'insertunorderedlist',
        numbering: 'insertorderedlist', outdent: 'outdent', indent: 'indent', alignleft: 'justifyleft',
        center: 'justifycenter', alignright: 'justifyright', justify: 'justifyfull', undo: 'undo', redo: 'redo',
        rule: 'inserthorizontalrule', unlink: 'unlink', cut: 'cut', copy: 'copy', paste: 'paste'
    };

    function Editor(area, options) {
        var editor = this;
        editor.options = options;
        editor.$area = $(area);
        editor.$main = $('<div class="cleditorMain"></div>').insertBefore(area).width(options.width).height(options.height);
        editor.$toolbar = $('<div class="cleditorToolbar"></div>').appendTo(editor.$main);
        $.each((options.controls || '').split(' '), function (i, name) {
            if (commands[name] || name === 'source')
                $('<button type="button" class="cleditorButton"></button>').text(name).appendTo(editor.$toolbar).on('click', function () {
                    if (name === 'source') editor.toggleSource(); else editor.execCommand(commands[name]);
                });
        });
        editor.$area.appendTo(editor.$main).hide();
        editor.$frame = $('<iframe frameborder="0"></iframe>').appendTo(editor.$main).css({ width: '100%', height: options.height });
        var doc = editor.doc = editor.$frame[0].contentWindow.document;
        doc.open();
        doc.write((options.docType || '') + '<html><head>' + (options.docCSSFile ? '<link rel="stylesheet" href="' + options.docCSSFile + '"/>' : '') + '</head><body></body></html>');
        doc.close();
        doc.body.contentEditable = true;
        $(doc.body).on('blur', function () { editor.updateTextArea(); $.each(editor.blurHandlers, function (i, fn) { fn.call(editor); }); })
                   .on('input', function () { editor.updateTextArea(); $(editor).triggerHandler('change'); });
        editor.blurHandlers = [];
        editor.updateFrame();
    }
    Editor.prototype = {
        updateFrame: function () { this.doc.body.innerHTML = this.$area.val(); return this; },
        updateTextArea: function () { if (!this.source) this.$area.val(this.doc.body.innerHTML); return this; },
        update: function () { return this.updateTextArea(); },
        focus: function () { if (this.source) this.$area.focus(); else this.$frame[0].contentWindow.focus(); return this; },
        blurred: function (fn) { this.blurHandlers.push(fn); return this; },
        execCommand: function (command, value) { this.focus(); this.doc.execCommand(command, false, value); this.updateTextArea(); return this; },
        toggleSource: function () {
            this.source = !this.source;
            if (this.source) { this.updateTextArea(); this.$frame.hide(); this.$area.show(); }
            else { this.updateFrame(); this.$area.hide(); this.$frame.show(); }
        }
    };

    $.fn.cleditor = function (options) {
        options = $.extend({ width: 500, height: 250, controls: '' }, options);
        var editors = this.map(function () {
            var editor = $(this).data('cleditor');
            if (!editor) $(this).data('cleditor', editor = new Editor(this, options));
            return editor;
        });
        return $(editors.get());
    };
})(jQuery);

// cleditorAutoResize(id): the editor of the textarea with that id grows with its text.
function cleditorAutoResize(id) {
    var editor = $('#' + id).cleditor()[0];
    if (!editor) return;
    $(editor.doc.body).on('input', function () {
        editor.$frame.height(Math.max(editor.options.height, editor.doc.body.scrollHeight + 20));
    });
}
