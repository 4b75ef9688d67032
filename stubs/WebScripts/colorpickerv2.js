// Stand-in for the ColorPicker jQuery plug-in (colorpickerv2.js), which no registry serves: the members the pages
// call. $(el).ColorPicker(options) opens a `.colorpicker` box with the browser's colour chooser on a click of el,
// calls options.onChange(hsb, hex, rgb) as the colour changes (hex without '#'), and options.onHide(box) when it closes.
(function ($) {
    $.fn.ColorPicker = function (options) {
        return this.each(function () {
            var element = $(this);
            var box = $('<div class="colorpicker" style="display:none;position:absolute;z-index:1000"><input type="color"/></div>').appendTo(document.body);
            var input = box.find('input').val(options.color && options.color.charAt(0) === '#' ? options.color : '#' + (options.color || '000000'));
            input.on('input', function () {
                var hex = input.val().substring(1);
                var rgb = { r: parseInt(hex.substr(0, 2), 16), g: parseInt(hex.substr(2, 2), 16), b: parseInt(hex.substr(4, 2), 16) };
                if (options.onChange) options.onChange(null, hex, rgb);
            }).on('change blur', function () {
                box.hide();
                if (options.onHide) options.onHide(box[0]);
            });
            element.on('click', function () {
                if (options.onBeforeShow) options.onBeforeShow.call(this);
                box.css({ left: element.offset().left, top: element.offset().top + element.outerHeight() });
                if (!options.onShow || options.onShow(box[0]) !== false) box.show();
                input.focus();
            });
        });
    };
})(jQuery);
