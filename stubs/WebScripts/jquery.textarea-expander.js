// Stand-in for the TextAreaExpander jQuery plug-in, which no registry serves: $(textarea).TextAreaExpander(min, max)
// lets the textareas grow with their text, from min to max pixels high.
(function ($) {
    $.fn.TextAreaExpander = function (minHeight, maxHeight) {
        function fit() {
            this.style.height = 'auto';
            this.style.height = Math.min(Math.max(this.scrollHeight, minHeight || 0), maxHeight || 99999) + 'px';
        }
        return this.filter('textarea').each(fit).on('input keyup focus', fit);
    };
})(jQuery);
